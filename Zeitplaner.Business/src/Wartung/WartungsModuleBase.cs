/*
 * Field kinds, calculation settings and contracts for number-field calculators. A factory holds a
 * content-type-based object or its ID and creates one of four calculators: for sub content types,
 * for an object's own fields, for sub objects, or for formulas. The three number calculators share
 * IBaseNumberFieldCalculator. It exposes overall sum, count, extremes and average, plus the same
 * figures per year and per month, each keyed by an int. A calculation field supplies its raw
 * values grouped by year or month and carries a flag for whether its value has been calculated.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zeitplaner.Business.Wartung
{
    public enum FieldType
    {
        Text,
        Zahl,
        Datum,
        Zeitraum,
        JaNein,
        Auswahl,
        Farbe,
        Email,
        Url,
        Telefon,
        Adresse,
        Berechnung, // InternesObjekt!!
        BerechnungFelder, // Internes Objekt!!
        BerechnungUnterObjekteFelder, // Internes Objekt!!
        Formel,
        Trennlinie,
    }

    public enum CalculationInvervalType
    {
        Gesamt,
        Jahr,
        Monat,
    }

    /// <summary>
    /// This enum reserves 0 for NotSet and shifts Gesamt, Jahr and Monat to 1, 2 and 3. In
    /// CalculationInvervalType the same names are 0, 1 and 2, so converting by number between the
    /// two enums shifts each member by one.
    /// </summary>
    public enum FieldInvervalType
    {
        NotSet = 0,
        Gesamt = 1,
        Jahr = 2,
        Monat = 3,
    }

    public enum CalculationType
    {
        Summe,
        Durchschnitt,
        Maximum,
        Minimum,
        Anzahl
    }

    public enum TypeOfContentType
    {
        ContentType,
        WorkingType,
        DocumentType,
    }
    

    /// <summary>
    /// Basisinterface aller spezialisierten Felder
    /// </summary>
    public interface IBaseField
    {
        BaseFieldType BaseFieldType { get; set; }
    }


    public interface ICalculationField : IBaseField
    {
        /// <summary>
        /// Raw groupings: each int key holds the list of doubles collected for that year or month.
        /// </summary>
        Dictionary<int, List<double>> GetRawValuesByYear();
        Dictionary<int, List<double>> GetRawValuesByMonth();
        INumberFieldType GetNumberFieldTypeOfCalculatingFields();

        /// <summary>
        /// Aggregated counterparts of the raw groupings: one double per int key for months and for
        /// years, plus a single overall total.
        /// </summary>
        Dictionary<int, double> GetMonthValues();
        Dictionary<int, double> GetYearValues();
        double GetTotalValue();
        /// <summary>
        /// Settable, so callers can both mark a field as computed and reset that mark.
        /// </summary>
        bool FieldValueHasBeenCalculated { get; set; }
    }

    public interface ICalculationFieldType
    {
        CalculationType CalculationType { get; }
        CalculationInvervalType CalculationInverval { get; }

        void UpdateCalculatedFieldIs(IDictionary<string, string> idsMap);
    }

    public interface INumberFieldType
    {
        bool WholeNumber { get; set; }
        bool IsCurrency { get; set; }
        string CurrencySymbol { get; set; }
        string UnitSymbol { get; set; }
        int Decimals { get; set; }
        string DisplaySymbol { get; }
    }

    public interface IBaseNumberFieldCalculator
    {
        /// <summary>
        /// Settable, so a calculator can be pointed at a calculation field after the factory has
        /// created it.
        /// </summary>
        ICalculationField CalculationField { get; set; }
        INumberFieldType NumberFieldType{ get; }

        string DisplayValue { get; }
        double Value { get; }

        double Max { get; }
        double Min { get; }
        double Sum { get; }
        int Count { get; }
        double Avarage { get; }

        Dictionary<int, List<double>> RawValuesByYear { get; }
        Dictionary<int, double> ValuesByYear { get; }
        Dictionary<int, double> MaxByYear { get; }
        Dictionary<int, double> MinByYear { get; }
        Dictionary<int, double> SumByYear { get; }
        Dictionary<int, double> CountByYear { get; }
        Dictionary<int, double> AvarageByYear { get; }

        Dictionary<int, List<double>> RawValuesByMonth { get; }
        Dictionary<int, double> ValuesByMonth { get; }
        Dictionary<int, double> MaxByMonth { get; }
        Dictionary<int, double> MinByMonth { get; }
        Dictionary<int, double> SumByMonth { get; }
        Dictionary<int, double> CountByMonth { get; }
        Dictionary<int, double> AvarageByMonth { get; }

        /// <summary>
        /// Unlike CalculationInvervalType, this can be NotSet (0).
        /// </summary>
        FieldInvervalType FieldInvervalType { get; }
    }

    public interface IWartungObjectSubContentTypeNumberFieldCalculator : IBaseNumberFieldCalculator
    {
        string WartungsObjektId { get; set; }
    }

    public interface IFieldListCalculator : IBaseNumberFieldCalculator
    {
        ContentTypeBasedObject ContentTypeBasedObject { get; }
    }

    public interface ISubWartungsObjectNumberFieldCalculator : IBaseNumberFieldCalculator
    {
        string ParentWartungsObjektId { get; set; }
    }

    public interface ICalculatorFactory
    {
        /// <summary>
        /// The object and its string ID are both settable state that the Create methods can draw
        /// on.
        /// </summary>
        ContentTypeBasedObject ContentTypeBasedObject { get; set; }
        string ContentTypeBasedObjectId { get; set; }

        IWartungObjectSubContentTypeNumberFieldCalculator CreateSubContentTypeCalculator();
        IFieldListCalculator CreateObjectFieldsCalculator();
        ISubWartungsObjectNumberFieldCalculator CreateSubObjectsFieldCalculator();
        IFormulaCalculator CreateFormulaCalculator();
        
    }



}
