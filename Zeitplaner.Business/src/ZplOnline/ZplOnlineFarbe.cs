using System;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Farb-Objekt für Online-Zeitplaner
	/// </summary>
	public class ZplOnlineFarbe
	{
		private string m_id;
		private string m_name;
		private string m_description;
		private string m_backColor;
		private string m_foreColor;
		private bool m_withHatch;
		private bool m_validInfinite;
		private bool m_showAsChoice;
		private bool m_showInLegend;		
		private DateTime m_created;
		private DateTime m_lastModified;
		private string m_createdBy;
		private string m_lastModifiedBy;
		private DateTime? m_validFrom;
		private DateTime? m_validTo;
		private int m_tenantId;
		private int m_order;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ZplOnlineFarbe()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="farbe">Farb-Objekt</param>
		/// <param name="order">Anzeigereihenfolge des Objekts im Zeitplaner-Client</param>
		public ZplOnlineFarbe(Farbe farbe,int order)
		{
			// TenantId is not set here and stays 0; the caller supplies order, and Farbe itself
			// carries no order.
			this.Id = farbe.ID;
			this.Name = farbe.Name;
			this.Description = farbe.Description;
			// Colours go out as "#RRGGBB" with alpha dropped.
			this.BackColor = ColorConverter.ConvertToWebColor(farbe.BackColor);
			this.ForeColor = ColorConverter.ConvertToWebColor(farbe.ForeColor);
			this.WithHatch = farbe.WithHatch;
			this.ValidInfinite = farbe.ValidInfinite;
			this.ValidFrom = farbe.StartDate;
			this.ValidTo = farbe.EndDate;
			this.ShowAsChoice = farbe.ShowAsChoice;
			this.ShowInLegend = farbe.ShowInLegend;
			this.Order = order;
			// Times are stored in UTC and turned back into local time in ToFarbe. A value whose
			// Kind is Unspecified is treated as local here.
			this.Created = farbe.Created.ToUniversalTime();
			this.CreatedBy = farbe.CreatedBy;
			this.LastModified = farbe.LastModified.ToUniversalTime();
			this.LastModifiedBy = farbe.LastModifiedBy;
		}

		/// <summary>
		/// Erzeugt aus dem Online-Objekt ein normales Farb-Objekt
		/// </summary>
		/// <returns>Farb-Objekt</returns>
		public Farbe ToFarbe()
		{
			// Order and TenantId are not copied to the Farbe.
			Farbe result = new Farbe(this.Name);

			result.ID = this.Id;
			result.Description = this.Description;
			// A missing or malformed web colour turns into black; a non-hex string throws.
			result.BackColor=ColorConverter.ConvertToColor(this.BackColor);
			result.ForeColor=ColorConverter.ConvertToColor(this.ForeColor);
			result.WithHatch=this.WithHatch;
			result.ValidInfinite = this.ValidInfinite;

			// A null date leaves the Farbe's own StartDate or EndDate as it is.
			if (this.ValidFrom.HasValue)
				result.StartDate = this.ValidFrom.Value;

			if (this.ValidTo.HasValue)
				result.EndDate=this.ValidTo.Value;

			result.ShowAsChoice = this.ShowAsChoice;
			result.ShowInLegend = this.ShowInLegend;	
			// Assumes the stored times are UTC; a value deserialized as Unspecified is treated as
			// UTC here.
			result.Created = this.Created.ToLocalTime();
			result.CreatedBy = this.CreatedBy;
			result.LastModified = this.LastModified.ToLocalTime();
			result.LastModifiedBy = this.LastModifiedBy;

			return result;
		}
		
		/// <summary>
		/// Id des Farb-Objekts
		/// </summary>
		public string Id
		{
			get { return m_id; }
			set  { m_id = value; }
		}		
			
		/// <summary>
		/// Name des Farb-Objekts
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set  { m_name = value; }
		}		
			
		/// <summary>
		/// Beschreibung des Farb-Objekts
		/// </summary>
		public string Description
		{
			get { return m_description; }
			set  { m_description = value; }
		}		
			
		/// <summary>
		/// Hintergrundfarbe als Web-Color
		/// </summary>
		public string BackColor
		{
			get { return m_backColor; }
			set  { m_backColor = value; }
		}		
			
		/// <summary>
		/// Vordergrundfarbe als Web-Color
		/// </summary>
		public string ForeColor
		{
			get { return m_foreColor; }
			set  { m_foreColor = value; }
		}		
			
		/// <summary>
		/// Flag, ob Farb-Objekt schraffiert sein soll
		/// </summary>
		public bool WithHatch
		{
			get { return m_withHatch; }
			set  { m_withHatch = value; }
		}		
			
		/// <summary>
		/// Flag, ob das Farb-Objekt unendlich lang gültig sein soll
		/// </summary>
		public bool ValidInfinite
		{
			get { return m_validInfinite; }
			set  { m_validInfinite = value; }
		}		

        /// <summary>
        /// Flag, ob das Farb-Objekt zur Auswahl im Dialog "Farben" angezeigt werden soll
        /// </summary>
        public bool ShowAsChoice
        {
            get { return m_showAsChoice; }
            set { m_showAsChoice = value; }
        }

        /// <summary>
        /// Flag, ob das Farb-Objekt im Legenden-Dialog angezeigt werden soll
        /// </summary>
        public bool ShowInLegend
        {
            get { return m_showInLegend; }
            set { m_showInLegend = value; }
        }

        /// <summary>
        /// Erzeugungsdatum (UniversalTime)
        /// </summary>
        public DateTime Created
        {
            get { return m_created; }
            set { m_created = value; }
        }

        /// <summary>
        /// Datum der letzten Änderung (UniversalTime)
        /// </summary>
        public DateTime LastModified
        {
            get { return m_lastModified; }
            set { m_lastModified = value; }
        }

        /// <summary>
        /// Name des Benutzer, der das Objekt erzeugt hat
        /// </summary>
        public string CreatedBy
		{
			get { return m_createdBy; }
			set { m_createdBy = value; }
		}
		
        /// <summary>
        /// Name des Benutzers, der das Objekt letzt geändert hat
        /// </summary>
        public string LastModifiedBy
		{
			get { return m_lastModifiedBy; }
			set { m_lastModifiedBy = value; }
		}

        /// <summary>
        /// Gültigkeit von Datum
        /// </summary>
        public DateTime? ValidFrom
		{
			get { return m_validFrom; }
			set { m_validFrom = value; }
		}
	
        /// <summary>
        /// Gültigkeit bis Datum
        /// </summary>
        public DateTime? ValidTo
		{
			get { return m_validTo; }
			set { m_validTo = value; }
		}
	
		/// <summary>
		/// Mandanten-Id
		/// </summary>
		public int TenantId
		{
			get { return m_tenantId; }
			set { m_tenantId = value; }
		}

		/// <summary>
		/// Anzeigereihenfolge des Objekts im Zeitplaner-Client
		/// </summary>
		public int Order
		{
			get { return m_order; }
			set { m_order = value; }
		}
	}
}
