/*
 * Defines a text field type by a maximum length and a line count, which default to -1 and 1, and
 * stores both as "MaxLength;Lines". SetFieldSettings parses that form back by position, and Clone
 * copies both values with the base settings.
 */
using System;

namespace Zeitplaner.Business.Wartung
{    
    public class TextFieldType : BaseFieldType
    {
        #region Members

        private int _maxLength;
        private int _lines;
        #endregion

        #region Constructors
        public TextFieldType()
        {
            FieldType = FieldType.Text;
            MaxLength = -1;
            Lines = 1;
            Description = "Text";
        }
        #endregion

        #region Properties
        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }

        public int Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }
        #endregion

        #region Overrides
        public override string GetFieldSettings()
        {
            // With the defaults this yields "-1;1".
            return String.Format("{0};{1}", MaxLength, Lines);
        }

        public override void SetFieldSettings(string settings)
        {
            if (!String.IsNullOrEmpty(settings))
            {
                var splits = settings.Split(';');
                // Fewer than two parts leaves both values as they were, and int.Parse throws on a
                // part that is not an integer.
                if (splits.Length > 1)
                {
                    MaxLength = int.Parse(splits[0]);
                    Lines = int.Parse(splits[1]);
                }
            }
        }

        public override BaseFieldType Clone()
        {
            return new TextFieldType()
            {
                FieldType = FieldType,
                Name = Name,
                Required = Required,
                OrderNo = OrderNo,
                MaxLength = MaxLength,
                Lines = Lines
            };
        }

        #endregion
    }
}
