/*
 * Transfer object for appointments in the online calendar. The constructor flattens a Termin into
 * plain fields, with times in UTC and color and category kept as IDs. ToTermin rebuilds a Termin,
 * converting times back to local and resolving those IDs against the lists passed in.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Zeitplaner.Business.ZplOnline {
	public class ZplOnlineTermin {
		public ZplOnlineTermin() {}
		public ZplOnlineTermin(Termin termin) {
			this.Id = termin.ID;
			this.Name = termin.Name;
			this.Description = termin.Details;
			this.Location = termin.Ort;
			// Farbe and Kategorie are optional; when either is null, its ID stays null.
			if(termin.Farbe != null)
				this.FarbeId = termin.Farbe.ID;
			if(termin.Kategorie != null)
				this.KategorieId = termin.Kategorie.ID;

			this.Start = termin.Start.ToUniversalTime();
			this.End = termin.Ende.ToUniversalTime();
			this.WholeDay = termin.GanzTaegig;
			this.Created = termin.Created.ToUniversalTime();
			this.CreatedBy = termin.CreatedBy;
			this.LastModified = termin.LastModified.ToUniversalTime();
			this.LastModifiedBy = termin.LastModifiedBy;
			// Status and priority are sent as enum ordinals, e.g. Prioritaet.High becomes 3.
			this.Status = (int)termin.Status;
			this.Priority = (int)termin.Prioritaet;
		}

		public string Id {get;set;}
		public string Name {get;set;}
		public string Description {get;set;}
		public DateTime Start {get;set;}
		public DateTime End {get;set;}
		public bool WholeDay {get;set;}
		public string FarbeId {get;set;}
		public string Location {get;set;}
		public string KategorieId {get;set;}
		/// <summary>
		/// TenantId is neither filled from a Termin nor copied back by ToTermin.
		/// </summary>
		public int TenantId {get;set;}
		public int Priority {get;set;}
		public int Status {get;set;}
		public DateTime Created {get;set;}
		public DateTime LastModified {get;set;}
		public string CreatedBy {get;set;}
		public string LastModifiedBy {get;set;}

		public Termin ToTermin(IEnumerable<Farbe> farben, IEnumerable<Kategorie> kategorien) {
			var t = new Termin();
			t.ID = Id;
			t.Name = Name;
			t.Details = Description;
			t.Ort = Location;
			t.Start = Start.ToLocalTime();
			t.Ende = End.ToLocalTime();
			t.GanzTaegig = WholeDay;
			if(!string.IsNullOrEmpty(FarbeId))
				t.Farbe = farben.FirstOrDefault(x => x.ID == FarbeId);
			if(!string.IsNullOrEmpty(KategorieId))
				t.Kategorie = kategorien.FirstOrDefault(x => x.ID == KategorieId);
			t.Status = (Status)Status;
			t.Prioritaet = (Prioritaet)Priority;
			t.Created = Created.ToLocalTime();
			t.CreatedBy = CreatedBy;
			t.LastModified = LastModified.ToLocalTime();
			t.LastModifiedBy = LastModifiedBy;
			return t;
		}
	}
}
