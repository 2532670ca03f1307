namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Authentifizierungsdaten für das Payload von OpenID
	/// </summary>
	public class ZplOnlineAuthData
	{
		/// <summary>
		/// Plain holder for the user data carried in the OpenID payload; nothing here checks it.
		/// </summary>
		private string m_id;
		private string m_email;
		private string m_fullname;
		private string m_token;
		/// <summary>
		/// The unit and epoch of this value are not set here and must match whatever reads it.
		/// </summary>
		private long m_tokenExpirationTime;

		/// <summary>
		/// Benutzer-Id
		/// </summary>
		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// E-Mail Adresse
		/// </summary>
		public string Email
		{
			get { return m_email; }
			set { m_email = value; }
		}

		/// <summary>
		/// Vollständiger Name
		/// </summary>
		public string FullName
		{
			get { return m_fullname; }
			set { m_fullname = value; }
		}

		/// <summary>
		/// Auth-Token
		/// </summary>
		public string Token
		{
			get { return m_token; }
			set { m_token = value; }
		}

		/// <summary>
		/// Gültigkeit des Token
		/// </summary>
		public long TokenExpirationTime
		{
			get { return m_tokenExpirationTime; }
			set { m_tokenExpirationTime = value; }
		}

	}
}
