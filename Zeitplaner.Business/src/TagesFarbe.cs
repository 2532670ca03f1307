/*
 * Wraps a Farbe with per-day drawing settings (type, value and drawing type) and forwards every
 * IFarbe member to that Farbe, so the day colour always shows the current colour data. The wrapped
 * Farbe is the identity: equality and hash code come from it, and CalculateBarHeight turns
 * DrawingType and Value into a bar height in pixels.
 */
using System;
using System.Drawing;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Farbe eines Kalendertags: die zugrunde liegende Farbe mit Art, Wert und Zeichenart;
    /// alle Farbangaben kommen von der Farbe
    /// </summary>
    public class TagesFarbe : ITagesFarbe
    {
        private Farbe _farbe;

        /// <summary>
        /// With value 1.0 and BackColorFull, a day colour without a TagesfarbenValue counts as a
        /// whole day. CalculateBarHeight sends BackColorFull to its default branch, where 1.0 ×
        /// fullBarHeight gives the full height.
        /// </summary>
        public TagesFarbe(Farbe farbe, TypeOfDrawing typeOfDrawing)
            : this(farbe, typeOfDrawing, 1.0, TagesFarbenDrawingType.BackColorFull)
        {
        }

        public TagesFarbe(Farbe farbe, TypeOfDrawing typeOfDrawing, double value, TagesFarbenDrawingType drawingType)
        {
            _farbe = farbe;
            TypeOfDrawing = typeOfDrawing;
            Value = value;
            DrawingType = drawingType;
        }

        public TypeOfDrawing TypeOfDrawing { get; set; }

        /// <summary>
        /// Anteil des Tages (1.0 = ganzer Tag); bestimmt die Balkenhöhe und zählt in der Statistik
        /// </summary>
        public double Value { get; set; }
        public TagesFarbenDrawingType DrawingType { get; set; }

        public Farbe Farbe
        {
            get { return _farbe; }
        }

        /// <summary>
        /// ersetzt die Farbe; Art, Wert und Zeichenart bleiben
        /// </summary>
        public void ChangeFarbe(Farbe farbe)
        {
            // Equals and GetHashCode read _farbe, so afterwards this object matches the new Farbe
            // and no longer the old one.
            _farbe = farbe;
        }

        /// <summary>
        /// Volle Fläche: fullBarHeight; halber Balken: die Hälfte; alle anderen Zeichenarten:
        /// Value-Anteil von fullBarHeight, höchstens fullBarHeight
        /// </summary>
        public int CalculateBarHeight(int fullBarHeight)
        {
            // Example with fullBarHeight 21: Default gives 21. HalfBar gives 10 through integer
            // division. A value of 0.5 gives Math.Round(10.5), which is 10 because Math.Round
            // rounds halves to even. A value of 1.5 is capped at 1.0 and gives 21.
            switch (DrawingType)
            {
                case TagesFarbenDrawingType.Default:
                    return fullBarHeight;
                case TagesFarbenDrawingType.HalfBar:
                case TagesFarbenDrawingType.HalfBarBottom:
                    return fullBarHeight / 2;
                default:
                    return (int)Math.Round(fullBarHeight * Math.Min(Value, 1.0));
            }
        }

        #region IFarbe über die Farbe

        /// <summary>
        /// The setters here write into the wrapped Farbe object itself, so a change is seen by
        /// every TagesFarbe and list that holds the same Farbe.
        /// </summary>
        public string ID
        {
            get { return _farbe.ID; }
            set { _farbe.ID = value; }
        }

        public string Name
        {
            get { return _farbe.Name; }
            set { _farbe.Name = value; }
        }

        public string Description
        {
            get { return _farbe.Description; }
            set { _farbe.Description = value; }
        }

        public bool ValidInfinite
        {
            get { return _farbe.ValidInfinite; }
            set { _farbe.ValidInfinite = value; }
        }

        public DateTime StartDate
        {
            get { return _farbe.StartDate; }
            set { _farbe.StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return _farbe.EndDate; }
            set { _farbe.EndDate = value; }
        }

        public bool IsValid(DateTime date)
        {
            return _farbe.IsValid(date);
        }

        public bool IsValid(DateTime from, DateTime to)
        {
            return _farbe.IsValid(from, to);
        }

        public bool IsPartialValid(DateTime from, DateTime to)
        {
            return _farbe.IsPartialValid(from, to);
        }

        /// <summary>
        /// The colour and display properties have no setters; they can only change on the Farbe.
        /// </summary>
        public Color ForeColor
        {
            get { return _farbe.ForeColor; }
        }

        public Color BackColor
        {
            get { return _farbe.BackColor; }
        }

        public bool WithHatch
        {
            get { return _farbe.WithHatch; }
        }

        public int HatchNumber
        {
            get { return _farbe.HatchNumber; }
        }

        public bool ShowInLegend
        {
            get { return _farbe.ShowInLegend; }
        }

        public bool ShowAsChoice
        {
            get { return _farbe.ShowAsChoice; }
        }

        public string GoogleId
        {
            get { return _farbe.GoogleId; }
        }

        public bool IsGoogleFarbe
        {
            get { return _farbe.IsGoogleFarbe; }
        }

        public Farbe GoogleSuperFarbe
        {
            get { return _farbe.GoogleSuperFarbe; }
        }

        public Image FarbImage
        {
            get { return _farbe.FarbImage; }
        }

        #endregion

        /// <summary>
        /// gleich, wenn die Farbe dieselbe ist (die Farbe selbst oder eine TagesFarbe mit ihr),
        /// z.B. für KalenderTag.Farben.Contains(farbe) und Remove(farbe)
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two TagesFarben that wrap the same Farbe are equal even if their Value or
            // DrawingType differ, so a day can hold each Farbe only once. A bare Farbe argument is
            // compared by reference with the wrapped one.
            TagesFarbe other = obj as TagesFarbe;
            if (other != null)
                return ReferenceEquals(_farbe, other._farbe);
            return ReferenceEquals(_farbe, obj);
        }

        public override int GetHashCode()
        {
            // Uses the Farbe's hash so that objects that are equal under Equals, which compares
            // the wrapped Farbe, get the same hash code.
            return _farbe.GetHashCode();
        }
    }
}
