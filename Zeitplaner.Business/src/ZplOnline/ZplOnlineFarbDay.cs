using System;
using System.Collections.Generic;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Tagesfarben-Liste als OnlineObjekt
	/// </summary>
	public class ZplOnlineFarbDay
	{
		private DateTime m_date;
		private IList<ZplOnlineTagesfarbe> m_tagesfarben;
		private int m_tenantId;
		private DateTime m_lastModified;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ZplOnlineFarbDay()
		{
			// The list always starts empty, so Tagesfarben is never null unless a caller sets it
			// to null.
			this.Tagesfarben = new List<ZplOnlineTagesfarbe>();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="date">Tagesdatum</param>
		/// <param name="farben">Farben</param>
		/// <param name="lastModified">Datum der letzten Änderung</param>
		public ZplOnlineFarbDay(DateTime date, 
			IEnumerable<IFarbe> farben,
			DateTime lastModified)
			: this()
		{
			// The date is stored unchanged, with no conversion to UTC, unlike LastModified below.
			this.Date = date;

			// A null element throws ArgumentNullException from ZplOnlineTagesfarbe; a null
			// sequence throws here.
			foreach (IFarbe farbe in farben)
			{
				this.Tagesfarben.Add(new ZplOnlineTagesfarbe(farbe));
			}

			// LastModified is sent in UTC, matching the other online objects.
			this.LastModified = lastModified.ToUniversalTime();
		}

		/// <summary>
		/// Tagesdatum
		/// </summary>
		public DateTime Date
		{
			get { return m_date; }
			set { m_date = value; }
		}

		/// <summary>
		/// Liste mit Tagesfarben
		/// </summary>
		public IList<ZplOnlineTagesfarbe> Tagesfarben
		{
			get { return m_tagesfarben; }
			set { m_tagesfarben = value; }
		}
	
		/// <summary>
		/// Mandanten Id
		/// </summary>
		public int TenantId
		{
			get { return m_tenantId; }
			set { m_tenantId = value; }
		}	

		/// <summary>
		/// Datum der letzten Änderung innherhalb der Tagesfarben-Liste
		/// </summary>
		public DateTime LastModified
		{
			get { return m_lastModified; }
			set { m_lastModified = value; }
		}
	}
}
