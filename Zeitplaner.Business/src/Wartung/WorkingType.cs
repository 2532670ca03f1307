/*
 * Describes a kind of maintenance work: its fields, whether and how protocols are created, and a
 * reminder rule made of a type, a count and a lead time in days. GetNextTerminDate turns the last
 * appointment date into the next one by that rule, and Clone copies the settings and clones every
 * field definition. CreateDefaultWorkingTypeForObject builds a working type with one ten-line
 * description field and no reminder.
 */
using System;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Details zum Arbeitstyp
    /// </summary>
    public class WorkingType : ContentType
    {   
        public WorkingType()
        {

            AllowCreateProtokolls = true;
            CreateProtkollType = (int)CreateProtkollTypes.VOR_EXECUTION;
        }

        /// <summary>
        /// Art der Terminvorgabe
        /// </summary>
        public int RememberType
        {
            get; set;
        }

        /// <summary>
        /// Anzahl für die Terminvorgabe
        /// </summary>
        public int RememberTimeCount
        {
            get; set;
        }

        /// <summary>
        /// Tage bevor Termin erkannt wird
        /// </summary>
        public int RememberDaysBefore
        {
            get; set;
        }

        public DateTime GetNextTerminDate(DateTime lastTerminDate)
        {
            // No reminder yields DateTime.MaxValue. Weeks add 7 × count minus the lead days, so 2
            // weeks with 3 days lead from 1 March give 12 March. Months and years add the count
            // and then subtract the lead days, so 6 months with 10 days lead from 15 January give
            // 5 July. Any other RememberType value is treated as years.
            if (RememberType == (int)WartungsTerminTyp.KeinTermin)
                return DateTime.MaxValue;
            else if (RememberType == (int)WartungsTerminTyp.Woche)
                return lastTerminDate.AddDays(7 * RememberTimeCount - RememberDaysBefore);
            else if (RememberType == (int)WartungsTerminTyp.Monat)
                return lastTerminDate.AddMonths(RememberTimeCount).AddDays(-RememberDaysBefore);
            else
                return lastTerminDate.AddYears(RememberTimeCount).AddDays(-RememberDaysBefore);
        }

        /// <summary>
        /// Bestimmt ob Protokolle zugelassen sind
        /// </summary>
        public bool AllowCreateProtokolls
        {
            set; get;
        }

        /// <summary>
        /// Bestimmt das Create-Protokoll Verhalten
        /// </summary>
        /// <remarks>Siehe auch <see cref="CreateProtkollTypes"/></remarks>
        public int CreateProtkollType
        {
            set; get;
        }

        public override ContentType Clone()
        {
            var copy = new WorkingType();
            copy.Name = Name;
            copy.Description = Description;
            // SuperType is shared by reference, while the field definitions are cloned, so edits
            // to the copy's fields do not reach this type.
            copy.SuperType = SuperType;
            copy.RememberType = RememberType;
            copy.RememberTimeCount = RememberTimeCount;
            copy.RememberDaysBefore = RememberDaysBefore;
            copy.CreateProtkollType = CreateProtkollType;
            copy.AllowCreateProtokolls = AllowCreateProtokolls;
            foreach (var fieldType in FieldDefinitions)
            {
                copy.FieldDefinitions.Add(fieldType.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Erstellt einen defaulnten Arbeitstypen für das übergebene Wartungsobjekt
        /// </summary>
        /// <param name="wo">Wartungsojekt</param>
        /// <returns>Neuen Arbeitsschritt</returns>
        public static WorkingType CreateDefaultWorkingTypeForObject(WartungsObject wo)
        {
            var defWorkingType = new WorkingType();
            // wo must not be null, and its ContentType serves both as the supertype and, through
            // its ToString, as part of the name.
            defWorkingType.SuperType = wo.ContentType;
            defWorkingType.Name = String.Format("Standardarbeit für Objekttyp {0}", wo.ContentType);
            var txtFieldType = new TextFieldType();
            txtFieldType.Name = "Beschreibung";
            txtFieldType.Lines = 10;
            defWorkingType.FieldDefinitions.Add(txtFieldType);
            defWorkingType.RememberType = (int)WartungsTerminTyp.KeinTermin;
            defWorkingType.CreateProtkollType = (int)CreateProtkollTypes.VOR_EXECUTION;
            defWorkingType.AllowCreateProtokolls = true;
            return defWorkingType;
        }
    }
}
