/*
 * An appointment tied to a maintenance object and a working type, which can be turned into a
 * maintenance task or a plain appointment. Each conversion and Clone builds a new object through
 * Clone<T> and then copies the maintenance object and working type by reference.
 */
namespace Zeitplaner.Business.Wartung
{
    public class WartungsTermin : Termin
    {
        public WartungsObject WartungsObjekt { get; set; }

        public ContentType WorkingType { get; set; }

        public override string AdditionalName 
        { 
            get 
            {
                if (WartungsObjekt != null)
                    return WartungsObjekt.Name;
                else
                    return base.AdditionalName;
            }
        }

        public WartungsAufgabe ChangeToWartungsAufgabe()
        {
            var aufgabe = this.Clone<WartungsAufgabe>(new WartungsAufgabe());
            aufgabe.WartungsObjekt = WartungsObjekt;
            aufgabe.WorkingType = WorkingType;
            return aufgabe;
        }

        public Termin ChangeToTermin()
        {
            var termin = this.Clone<Termin>(new Termin());
            // The plain appointment gets this appointment's ID and Status set explicitly, which
            // ChangeToWartungsAufgabe does not do.
            termin.ID = ID;
            termin.Status = Status;
            return termin;
        }

        public override object Clone()
        {
            var newObj = this.Clone<WartungsTermin>(new WartungsTermin());
            newObj.WartungsObjekt = WartungsObjekt;
            newObj.WorkingType = WorkingType;
            return newObj;
        }
    }
}
