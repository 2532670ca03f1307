namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Login für ZeitplanerOnline
	/// </summary>
	public class Login : ILogin
	{
		/// <summary>
		/// Minimal credentials; the values are stored as given, with no checks.
		/// </summary>
		private string m_userName;
		private string m_password;

		/// <summary>
		/// UserName des Benutzers
		/// </summary>
		public string UserName
		{
			get { return m_userName; }
			set  { m_userName = value; }
		}
		
		/// <summary>
		/// Passwort des Benutzers
		/// </summary>
		public string Password
		{
			get { return m_password; }
			set  { m_password = value; } 
		}		
			
	}
}
