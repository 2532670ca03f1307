using System;
using System.Drawing;


namespace Zeitplaner.Business
{
    /// <summary>
    /// Serializable enum: stored values depend on member order, so new members belong at the end.
    /// </summary>
    [Serializable]
    public enum TagesFarbenDrawingType
    {
        Default,
        HalfBar,
        HalfBarBottom,
        PartlyBar,
        PartlyBarBottom,
        DreieckLinksOben,
        DreieckRechtsUnten,
        // Namen aus Datei und Ansichten; gleiche Bedeutung, gleicher Wert
        BackColorFull = Default,
        TriangleUpperLeft = DreieckLinksOben,
        StartOnTop_Slanted = DreieckLinksOben,
        TriangleDownRight = DreieckRechtsUnten,
        StartOnTopRight = DreieckRechtsUnten,
        // Balken mit der Höhe Value
        StartOnTop,
        StartInTheMiddle,
        StartOnBottom,
        FillupCurrentColor,
        FillupPrevAndCurrentColor,
    }

    [Serializable]
    public enum TypeOfDrawing
    {
        NotSet,
        M,
        T,
        A,
        None = NotSet,
        Termin = T,
        Aufgabe = A,
        FullArea,
        HatchBrush,
        Other,
    }

    /// <summary>
    /// Kann ne Farbe ohne UI sein, zb für den Googleimport
    /// </summary>
    public interface IFarbe : IVerknuepfung, IBaseItem
    {

        /// <summary>
        /// A colour may exist without any UI, for example during an import from the online
        /// calendar.
        /// </summary>
        Color ForeColor { get; }
        bool WithHatch { get; }
        int HatchNumber { get; }
        Color BackColor { get; }
        bool ShowInLegend { get; }
        bool ShowAsChoice { get; }
        string GoogleId { get; }

        /// <summary>
        /// An imported colour can point to a GoogleSuperFarbe, the local colour it maps onto.
        /// </summary>
        bool IsGoogleFarbe { get; }
        Farbe GoogleSuperFarbe { get; }

        Image FarbImage { get; }

        
    }


    /// <summary>
    /// Wird verwendet für die Tagesdarstellung
    /// Kann ne Farbe ohne UI sein, zb für den Googleimport
    /// </summary>
    public interface ITagesFarbe : IFarbe
    {

        /// <summary>
        /// Day-view colour; Value together with DrawingType decides how much of a bar is filled.
        /// </summary>
        TypeOfDrawing TypeOfDrawing { get; set; }
        double Value { get; set; }
        TagesFarbenDrawingType DrawingType { get; set; }

        Farbe Farbe { get; }

        /// <summary>
        /// Farben Änderungsroutine
        /// </summary>
        void ChangeFarbe(Farbe farbe);

        /// <summary>
        /// Gibt den Wert zurück, der für die Berechnung der Balkenhöhe benutzt wird.
        /// </summary>
        /// <param name="fullBarHeight">Höhe eines einzelnen Balken</param>
        int CalculateBarHeight(int fullBarHeight);
    }
}
