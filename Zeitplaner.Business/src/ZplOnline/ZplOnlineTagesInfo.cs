using System;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Tagesinfo-Objekt für ZeitplanerOnline
	/// </summary>
	public class ZplOnlineTagesInfo
	{
		/// <summary>
		/// Plain holder; neither Date nor LastModified is converted to UTC here, unlike the colour
		/// and category objects.
		/// </summary>
		private string m_text;
		private DateTime m_date;
		private DateTime m_lastModified;
		private string m_lastModifiedBy;

		/// <summary>
		/// Text der Tagesinfo
		/// </summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>
		/// Datum der Tagesinfo
		/// </summary>
		public DateTime Date
		{
			get { return m_date; }
			set { m_date = value; }
		}

		/// <summary>
		/// Datum der letzten Änderung der Tagesinfo
		/// </summary>
		public DateTime LastModified
		{
			get { return m_lastModified; }
			set { m_lastModified = value; }
		}

		/// <summary>
		/// Name des Benutzers der die Tagesinfo zuletzt geändert hat
		/// </summary>
		public string LastModifiedBy
		{
			get { return m_lastModifiedBy; }
			set { m_lastModifiedBy = value; }
		}

	}
}
