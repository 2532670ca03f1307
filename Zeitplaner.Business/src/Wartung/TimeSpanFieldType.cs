/*
 * Defines a period field type whose single setting, DateOnly, is stored as the word "Date" or
 * "DateTime". TimeSpanField reads DateOnly to decide whether its display text includes times, and
 * Clone copies it with the base settings.
 */
using System;

namespace Zeitplaner.Business.Wartung
{
    public class TimeSpanFieldType : BaseFieldType
    {
        #region Members
        private bool _dateOnly;
        #endregion

        #region Constructors
        public TimeSpanFieldType()
        {
            FieldType = FieldType.Zeitraum;
            Description = "Zeitraum";
        }
        #endregion

        #region Properties
        public bool DateOnly
        {
            get { return _dateOnly; }
            set { _dateOnly = value; }
        }
        #endregion

        #region Overrides
        public override string GetFieldSettings()
        {
            if (DateOnly)
                return "Date";
            return "DateTime";
        }

        public override void SetFieldSettings(string settings)
        {
            // Only the exact text "Date" turns DateOnly on; "DateTime", null, empty or any other
            // text turns it off.
            if (settings == "Date")
                DateOnly = true;
            else
                DateOnly = false;
        }

        public override BaseFieldType Clone()
        {
            return new TimeSpanFieldType()
            {
                FieldType = FieldType,
                Name = Name,
                Required = Required,
                OrderNo = OrderNo,
                DateOnly = DateOnly
            };
        }
        #endregion
    }
}
