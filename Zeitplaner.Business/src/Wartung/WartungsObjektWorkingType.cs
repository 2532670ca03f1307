/*
 * Holds a working type, a maintenance object and the date of the last appointment together; all
 * three are set once in the constructor and are read-only from outside.
 */
namespace Zeitplaner.Business.Wartung
{
    public class WartungsObjektWorkingType
    {
        public WorkingType WorkingType { get; private set; }
        public WartungsObject WartungsObjekt { get; private set; }

        public System.DateTime LastTerminDate { get; private set; }

        public WartungsObjektWorkingType(WorkingType workingType, WartungsObject wartungsObjekt, 
            System.DateTime lastTerminDate)
        {
            WartungsObjekt = wartungsObjekt;
            WorkingType = workingType;
            LastTerminDate = lastTerminDate;
        }
    }
}
