using System;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Kategorie-Objekt für ZeitplanerOnline
	/// </summary>
	public class ZplOnlineKategorie
	{
		private string m_id;
		private string m_name;
		private string m_description;
		private string m_color;
		private bool m_withColor;
		private bool m_validInfinite;
		private DateTime? m_validFrom;
		private DateTime? m_validTo;
		private DateTime m_created;
		private DateTime m_lastModified;
		private string m_createdBy;
		private string m_lastModifiedBy;
		private int m_tenantId;
		private int m_order;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ZplOnlineKategorie()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="kategorie">Kategorie-Objekt</param>
		/// <param name="order">Anzeigereihenfolge im Zeitplaner-Client</param>
		public ZplOnlineKategorie(Kategorie kategorie, int order)
		{
			// TenantId stays 0 here; the caller supplies order.
			this.Id = kategorie.ID;
			this.Name = kategorie.Name;
			this.Description = kategorie.Description;
			// Only the foreground colour is sent, so a background colour on the Kategorie is not
			// synced.
			this.Color = ColorConverter.ConvertToWebColor(kategorie.ForeColor);
			this.WithColor = kategorie.WithColor;
			this.ValidInfinite = kategorie.ValidInfinite;
			this.ValidFrom = kategorie.StartDate;
			this.ValidTo = kategorie.EndDate;
			this.Order = order;
			// Created and LastModified are stored in UTC and turned back into local time in
			// ToKategorie.
			this.Created = kategorie.Created.ToUniversalTime();
			this.CreatedBy = kategorie.CreatedBy;
			this.LastModified = kategorie.LastModified.ToUniversalTime();
			this.LastModifiedBy = kategorie.LastModifiedBy;
		}

		/// <summary>
		/// Erzeugt aus diesem Online-Objekt ein normales Kategorie-Objekt
		/// </summary>
		/// <returns>Kategorie-Objekt</returns>
		public Kategorie ToKategorie()
		{
			Kategorie result= new Kategorie(this.Name);

			result.ID=this.Id;
			result.Description=this.Description;
			// Sets only ForeColor; a missing or short colour string gives black.
			result.ForeColor=ColorConverter.ConvertToColor(this.Color);
			result.WithColor=this.WithColor;
			// A null date leaves the Kategorie's own StartDate or EndDate as it is.
			if (this.ValidFrom.HasValue)
				result.StartDate = this.ValidFrom.Value;
			if (this.ValidTo.HasValue)
				result.EndDate = this.ValidTo.Value;
			result.ValidInfinite=this.ValidInfinite;
			result.Created = this.Created.ToLocalTime();
			result.CreatedBy = this.CreatedBy;
			result.LastModified = this.LastModified.ToLocalTime();
			result.LastModifiedBy = this.LastModifiedBy;

			return result;
		}

		/// <summary>
		/// Id des Kategorie-Objekts
		/// </summary>
		public string Id
		{
			get { return m_id; }
			set  { m_id = value; }
		}		
			
		/// <summary>
		/// Name des Kategorie-Objekts
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set  { m_name = value; }
		}		
			
		/// <summary>
		/// Beschreibung des Kategorie-Objekts
		/// </summary>
		public string Description
		{
			get { return m_description; }
			set  { m_description = value; }
		}		
			
		/// <summary>
		/// Farbe als Web-Color
		/// </summary>
		public string Color
		{
			get { return m_color; }
			set  { m_color = value; }
		}		
			
		/// <summary>
		/// Flag, ob das Kategorie-Objekt in einer Farbe angezeigt werden soll
		/// </summary>
		public bool WithColor
		{
			get { return m_withColor; }
			set  { m_withColor = value; }
		}		
			
		/// <summary>
		/// Flag, ob das Kategorie-Objekt unendlich lang gültig sein soll
		/// </summary>
		public bool ValidInfinite
		{
			get { return m_validInfinite; }
			set  { m_validInfinite = value; }
		}		
			
		/// <summary>
		/// Gültigkeit von Datum
		/// </summary>
		public DateTime? ValidFrom
		{
			get { return m_validFrom; }
			set  { m_validFrom = value; }
		}		
			
		/// <summary>
		/// Gültigkeit bis Datum
		/// </summary>
		public DateTime? ValidTo
		{
			get { return m_validTo; }
			set  { m_validTo = value; }
		}

		/// <summary>
		/// Erzeugungsdatum (UniversalTime)
		/// </summary>
		public DateTime Created
		{
			get { return m_created; }
			set  { m_created = value; }
		}	

		/// <summary>
		/// Datum der letzten Änderung (UniversalTime)
		/// </summary>
		public DateTime LastModified
		{
			get { return m_lastModified; }
			set  { m_lastModified = value; }
		}	
	
		/// <summary>
		/// Name des Benutzers, der das Objekt angelegt hat
		/// </summary>
		public string CreatedBy
		{
			get { return m_createdBy; }
			set  { m_createdBy = value; }
		}		
			
		/// <summary>
		/// Name des Benutzers, der das Objekt zuletzt geändert hat
		/// </summary>
		public string LastModifiedBy
		{
			get { return m_lastModifiedBy; }
			set  { m_lastModifiedBy = value; }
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
