/*
 * Describes a separator field by a line flag, a line height, a font number and a header text, and
 * stores these four settings as one semicolon-separated string. GetFieldSettings writes them in a
 * fixed order that SetFieldSettings reads back by position, and Clone copies them together with
 * the base name, kind and order number.
 */
using System;

namespace Zeitplaner.Business.Wartung
{
    public class SeparatorFieldType : BaseFieldType
    {
        #region Members
        private string _headerText;
        private bool _separatorLine;
        private double _lineHeigth;
        private int _fontNumber;
        #endregion

        #region Constructor
        public SeparatorFieldType() {
            FieldType = FieldType.Trennlinie;
            Name = "Trennlinie";
        }
        #endregion

        #region Properties
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public bool SeparatorLine
        {
            get { return _separatorLine; }
            set { _separatorLine = value; }
        }

        public double LineHeigth
        {
            get { return _lineHeigth; }
            set { _lineHeigth = value; }
        }

        public int FontNumber
        {
            get { return _fontNumber; }
            set { _fontNumber = value; }
        }
        #endregion

        #region Overrides
        public override string GetFieldSettings()
        {
            // The order must match SetFieldSettings: for example true, 2, 1 and "Kopf" become
            // "True;2;1;Kopf", with the line height formatted in the current culture.
            return String.Format("{0};{1};{2};{3}", SeparatorLine, LineHeigth, FontNumber, HeaderText); 
        }

        public override void SetFieldSettings(string settings)
        {
            if (!String.IsNullOrEmpty(settings))
            {
                var splits = settings.Split(';');
                // Fewer than four parts leaves every property unchanged, and a header text that
                // contains a semicolon comes back cut at that semicolon.
                if (splits.Length > 3)
                {
                    SeparatorLine = Convert.ToBoolean(splits[0]);
                    LineHeigth = Double.Parse(splits[1]);
                    FontNumber = int.Parse(splits[2]);
                    HeaderText = splits[3];
                }
            }
        }

        public override BaseFieldType Clone()
        {
            return new SeparatorFieldType {
                FieldType = FieldType,
                Name = Name,
                HeaderText = HeaderText,
                SeparatorLine = SeparatorLine,
                LineHeigth = LineHeigth,
                FontNumber = FontNumber,
                OrderNo = OrderNo
            };
        }
        #endregion
    }
}
