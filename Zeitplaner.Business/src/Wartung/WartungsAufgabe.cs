/*
 * A task tied to a maintenance object and a working type, which can be turned into a maintenance
 * appointment or a plain task. Each conversion and Clone builds a new object through Clone<T> and
 * then copies the maintenance object and working type by reference.
 */
namespace Zeitplaner.Business.Wartung
{
    public class WartungsAufgabe : Aufgabe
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

        public WartungsTermin ChangeToWartungsTermin()
        {
            var termin = this.Clone<WartungsTermin>(new WartungsTermin());
            termin.WartungsObjekt = WartungsObjekt;
            termin.WorkingType = WorkingType;
            return termin;
        }

        public Aufgabe ChangeToAufgabe()
        {
            var aufgabe = this.Clone<Aufgabe>(new Aufgabe());
            // The plain task gets this task's ID and Status set explicitly, which
            // ChangeToWartungsTermin does not do.
            aufgabe.ID = ID;
            aufgabe.Status = Status;
            return aufgabe;
        }

        public override object Clone()
        {
            var newObj = this.Clone<WartungsAufgabe>(new WartungsAufgabe());
            newObj.WartungsObjekt = WartungsObjekt;
            newObj.WorkingType = WorkingType;
            return newObj;
        }
    }
}
