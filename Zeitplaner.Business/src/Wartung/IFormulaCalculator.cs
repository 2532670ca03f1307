namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Rechner eines Formelfeldes (FormulaField); berechnet die Formel des FormulaFieldType
    /// </summary>
    public interface IFormulaCalculator : IBaseNumberFieldCalculator
    {
    }
}
