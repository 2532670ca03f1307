namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Login für ZeitplanerOnline mit Benutzerdaten
	/// </summary>
	public class ZplOnlineLogin : ILogin
	{
		/// <summary>
		/// Registration-style login data. Only UserName and Password also appear on Login; the
		/// other fields belong to this class alone.
		/// </summary>
		private string m_email;
		private string m_userName;
		private string m_password;
		private string m_lastName;
		private string m_firstName;
		private string m_company;

		/// <summary>
		/// E-Mail-Adresse des Benutzers
		/// </summary>
		public string Email
		{
			get { return m_email; }
			set { m_email = value; }
		}
			
		/// <summary>
		/// Benutzername des Users
		/// </summary>
		public string UserName
		{
			get { return m_userName; }
			set  { m_userName = value; }
		}
		
		/// <summary>
		/// Passwort des Users
		/// </summary>
		public string Password
		{
			get { return m_password; }
			set  { m_password = value; } 
		}		
			

		/// <summary>
		/// Nachname des Benutzers
		/// </summary>
		public string LastName
		{
			get { return m_lastName; }
			set { m_lastName = value; }
		}
			
		/// <summary>
		/// Vorname des Benutzers
		/// </summary>
		public string FirstName
		{
			get { return m_firstName; }
			set { m_firstName = value; }
		}
			
		/// <summary>
		/// Firma des Benutzers
		/// </summary>
		public string Company
		{
			get { return m_company; }
			set { m_company = value; }
		}
	}
}
