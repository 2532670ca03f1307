using Zeitplaner.Business.Sync;

namespace Zeitplaner.Business
{
	/// <summary>
	/// Repräsentiert eine Online-Zeitplaner-Sync-Url
	/// </summary>
    public class ZplOnlineAccount : BaseSyncAccount
	{
		/// <summary>
		/// Account identity: Equals and GetHashCode compare only this name, so two accounts with
		/// the same name but different options count as equal.
		/// </summary>
		private string m_userName;
		private string m_password;
		
		/// <summary>
		/// All option flags default to false and both month limits to zero, so a new account
		/// imports and exports nothing until options are set.
		/// </summary>
		private bool m_autoSave;
		private int m_lastMonths;
		private int m_nextMonths;

        /// <summary>
        /// Each kind of data has its own import, update and delete flags; setting one does not
        /// change any other.
        /// </summary>
        private bool m_importTermine;
		private bool m_importUpdateTermine;
		private bool m_exportTermine;
		private bool m_exportUpdateTermine;
		private bool m_exportDeleteTermine;

        private bool m_importFarben;
		private bool m_importUpdateFarben;
		private bool m_importKategorien;
		private bool m_importUpdateKategorien;

		private bool m_exportFarben;
		private bool m_exportUpdateFarben;
		private bool m_exportKategorien;
		private bool m_exportUpdateKategorien;

		private bool m_importTagesfarben;
		private bool m_importUpdateTagesfarben;

		private bool m_exportTagesfarben;
		private bool m_exportUpdateTagesfarben;

		private bool m_importTagesinfos;
		private bool m_exportTagesinfos;

		/// <summary>
		/// The Delete flags and the ExportDelete flags are separate settings and can be set
		/// independently.
		/// </summary>
		private bool m_deleteFarben;
		private bool m_deleteKategorien;
		private bool m_deleteTermine;

		private bool m_exportDeleteFarben;
		private bool m_exportDeleteKategorien;

		/// <summary>
        /// Konstruktor
        /// </summary>
        public ZplOnlineAccount()
        {
            // A new account repeats its sync every hour until a caller sets another interval.
            this.SyncRepeatHours = 1;
        }

		/// <summary>
		/// Benutzername
		/// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

		/// <summary>
		/// Passwort
		/// </summary>
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

		/// <summary>
		/// Flag, ob die Termindaten gleich in der Datenbank gespeichert werden sollen
		/// </summary>
        public bool AutoSave
        {
            get { return m_autoSave; }
            set { m_autoSave = value; }
        }

		/// <summary>
		/// Anzahl der letzten Monate auf die die Synchronisation begrenzt werden soll
		/// </summary>
        public int LastMonths
        {
            get { return m_lastMonths; }
            set { m_lastMonths = value; }
        }

		/// <summary>
		/// Anzahl der nächsten Monate auf die die Synchronisation begrenzt werden soll
		/// </summary>
        public int NextMonths
        {
            get { return m_nextMonths; }
            set { m_nextMonths = value; }
        }

		/// <summary>
		/// Flag, ob Termine vom Server importiert (neue und modifizierte) werden sollen
		/// </summary>
        public bool ImportTermine
        {
            get { return m_importTermine; }
            set { m_importTermine = value; }
        }

		/// <summary>
		/// Flag, ob Termine vom Server importiert (nur modifizierte) werden sollen
		/// </summary>
        public bool ImportUpdateTermine
        {
            get { return m_importUpdateTermine; }
            set { m_importUpdateTermine = value; }
        }

		/// <summary>
		/// Flag, ob Terminen vom Client exportiert (neue und modifizierte) werden sollen
		/// </summary>
        public bool ExportTermine
        {
            get { return m_exportTermine; }
            set { m_exportTermine = value; }
        }

		/// <summary>
		/// Flag, ob Termine vom Client exportiert (nur modifizierte) werden sollen
		/// </summary>
        public bool ExportUpdateTermine
        {
            get { return m_exportUpdateTermine; }
            set { m_exportUpdateTermine = value; }
        }

		/// <summary>
		/// Flag, ob nicht vorhandene Termine gelöscht werden sollen
		/// </summary>
		public bool ExportDeleteTermine
		{
			get { return m_exportDeleteTermine; }
			set { m_exportDeleteTermine = value; }
		}

		/// <summary>
		/// To string (UserName)
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns null while no name is set.
			return this.UserName;
		}

		/// <summary>
		/// Hash-Code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Throws NullReferenceException while UserName is null, so set the name before the
			// account goes into a hashed collection.
			return this.UserName.GetHashCode();
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj">Wert mit dem verglichen werden soll</param>
		/// <returns>True, wenn gleich</returns>
		public override bool Equals(object obj)
		{
			// Any object that is not a ZplOnlineAccount, null included, is never equal.
			ZplOnlineAccount sa = obj as ZplOnlineAccount;
			if (sa == null) return false;
			// Two accounts whose names are both null count as equal, even though GetHashCode
			// throws for them.
			return (this.UserName == sa.UserName);
		} // Equals

		/// <summary>
		/// Flag, ob Farben importiert werden sollen
		/// </summary>
		public bool ImportFarben
		{
			get { return m_importFarben; }
			set { m_importFarben = value; }
		}		
			
		/// <summary>
		/// Flag, ob Farben importiert und ggf. aktualisiert werden sollen
		/// </summary>
		public bool ImportUpdateFarben
		{
			get { return m_importUpdateFarben; }
			set { m_importUpdateFarben = value; }
		}		
			
		/// <summary>
		/// Flag, ob Kategorien importiert werden sollen
		/// </summary>
		public bool ImportKategorien
		{
			get { return m_importKategorien; }
			set { m_importKategorien = value; }
		}		
			
		/// <summary>
		/// Flag, ob Kategorien importiert und ggf. aktualisiert werden sollen
		/// </summary>
		public bool ImportUpdateKategorien
		{
			get { return m_importUpdateKategorien; }
			set { m_importUpdateKategorien = value; }
		}		

		/// <summary>
		/// Flag, ob Farben exportiert werden sollen
		/// </summary>
		 public bool ExportFarben
		 {
			 get { return m_exportFarben; }
			 set { m_exportFarben = value; }
		 }

		/// <summary>
		/// Flag, ob Farben exportiert und ggf. aktualisiert werden sollen
		/// </summary>
		public bool ExportUpdateFarben
		{
			get { return m_exportUpdateFarben; }
			set { m_exportUpdateFarben = value; }
		}

		/// <summary>
		/// Flag, ob Kategorien exportiert werden sollen
		/// </summary>
		public bool ExportKategorien
		{
			get { return m_exportKategorien; }
			set { m_exportKategorien = value; }
		}

		/// <summary>
		/// Flag, ob Kategorien exportiert und ggf. aktualisiert werden sollen
		/// </summary>
		public bool ExportUpdateKategorien
		{
			get { return m_exportUpdateKategorien; }
			set { m_exportUpdateKategorien = value; }
		}

		/// <summary>
		/// Flag, ob Tagesfarben importiert werden sollen
		/// </summary>
		public bool ImportTagesfarben
		{
			get { return m_importTagesfarben; }
			set { m_importTagesfarben = value; }
		}

		/// <summary>
		/// Flag, ob Tagesfarben importiert und aktualisiert werden sollen
		/// </summary>
		public bool ImportUpdateTagesfarben
		{
			get { return m_importUpdateTagesfarben; }
			set { m_importUpdateTagesfarben = value; }
		}

		/// <summary>
		/// Flag, ob Tagesfarben exportiert werden sollen
		/// </summary>
		public bool ExportTagesfarben
		{
			get { return m_exportTagesfarben; }
			set { m_exportTagesfarben = value; }
		}

		/// <summary>
		/// Flag, ob Tagesfarben exportiert und aktualisiert werden sollen
		/// </summary>
		public bool ExportUpdateTagesfarben
		{
			get { return m_exportUpdateTagesfarben; }
			set { m_exportUpdateTagesfarben = value; }
		}

		/// <summary>
		/// Flag, ob Tagesinfos vom Server importiert werden sollen
		/// </summary>
		public bool ImportTagesinfos
		{
			get { return m_importTagesinfos; }
			set { m_importTagesinfos = value; }
		}		
	
		/// <summary>
		/// Flag, ob Tagesinfos vom Client exportiert werden sollen
		/// </summary>
		public bool ExportTagesinfos
		{
			get { return m_exportTagesinfos; }
			set { m_exportTagesinfos = value; }
		}
			
		/// <summary>
		/// Flag, ob nicht vorhandene Farben gelöscht werden sollen
		/// </summary>
		 public bool DeleteFarben
		 {
			 get { return m_deleteFarben; }
			 set { m_deleteFarben = value; }
		 }

		/// <summary>
		/// Flag, ob nicht vorhandene Kategorien gelöscht werden sollen
		/// </summary>
		public bool DeleteKategorien
		{
			get { return m_deleteKategorien; }
			set { m_deleteKategorien = value; }
		}

		/// <summary>
		/// Flag, ob nicht vorhandene Termine gelöscht werden sollen
		/// </summary>
		public bool DeleteTermine
		{
			get { return m_deleteTermine; }
			set { m_deleteTermine = value; }
		}

		/// <summary>
		/// Flag, ob nicht vorhandene Farben gelöscht werden sollen
		/// </summary>
		public bool ExportDeleteFarben
		{
			get { return m_exportDeleteFarben; }
			set { m_exportDeleteFarben = value; }
		}

		/// <summary>
		/// Flag, ob nicht vorhandene Kategorien gelöscht werden sollen
		/// </summary>
		public bool ExportDeleteKategorien
		{
			get { return m_exportDeleteKategorien; }
			set { m_exportDeleteKategorien = value; }
		}
	}
}
