/*
 * Collects the values of one number field from the protocols or documents of a single maintenance
 * object, and stores them in the inherited fields for the base calculator. ReadValues resets the
 * inherited state and picks a working type or a document type by IsWorkingType. It finds the
 * calculated field definition in that type and reads the field from every matching protocol or
 * document. Protocol values are also grouped by execution year and by month, following the date
 * filter of DataContainer.Instance.Protokolle. FieldValueHasBeenCalculated makes the read happen
 * once per calculation field.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    public class WartungObjectSubContentTypeNumberFieldCalculator : BaseNumberFieldCalculator, IWartungObjectSubContentTypeNumberFieldCalculator
    {
        #region Logging

        private static readonly ILog __logger = LogManager.GetLogger(typeof(WartungObjectSubContentTypeNumberFieldCalculator));
        #endregion Logging

        #region Properties

        private string _wartungsObjektId;
        /// <summary>
        /// ID of the maintenance object whose protocols or documents are read.
        /// </summary>
        public string WartungsObjektId
        {
            get { return _wartungsObjektId; }
            set { _wartungsObjektId = value; }
        }

        #endregion Properties

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="wartungsObjektId"></param>
        public WartungObjectSubContentTypeNumberFieldCalculator(string wartungsObjektId)
        {
            WartungsObjektId = wartungsObjektId;
        }

        #endregion Konstruktor

        #region Methodes

        protected override void ReadValues()
        {
            // Skips the read when it has already run; the error returns below leave the flag
            // unset, so a later call retries.
            if (CalculationField.FieldValueHasBeenCalculated)
            {
                return;
            }
            _valueIsInt = true;
            _numberFieldType = null;
            _yearValues = new Dictionary<int, List<double>>();
            _monthValues = new Dictionary<int, List<double>>();
            // Only Berechnung fields are read; for any other type values and doubleValues are not
            // recreated, the year and month dictionaries stay empty, and the flag is still set.
            if (CalculationField != null && CalculationField.BaseFieldType.FieldType == FieldType.Berechnung)
            {
                values = new List<int>();
                doubleValues = new List<double>();
                //Dafür brauchen wir zuerst den Feld-Typ
                CalculationContentTypeFieldType cft = CalculationField.BaseFieldType as CalculationContentTypeFieldType;
                // The "as" casts give null when the found type is not a WorkingType or
                // DocumentType; only the lookup selected by IsWorkingType has to succeed.
                WorkingType wt = DataContainer.Instance.WorkingTypes.FirstOrDefault(x => x.ID == cft.WorkingTypeID) as WorkingType;
                DocumentType dt = DataContainer.Instance.DocumentTypes.FirstOrDefault(x => x.ID == cft.DocumentTypeID) as DocumentType;
                if (wt == null && cft.IsWorkingType)
                {
                    __logger.Error("Working Type not found for calulated field. Please check your calculated field definitions.");
                    return;
                }
                if (dt == null && !cft.IsWorkingType)
                {
                    __logger.Error("Document Type not found for calulated field. Please check your calculated field definitions.");
                    return;
                }
                ContentType ct = null;
                if (cft.IsWorkingType)
                {
                    ct = wt;
                }
                else
                {
                    ct = dt;
                }
                BaseFieldType bft = ct.FieldDefinitions.FirstOrDefault(x => x.ID == cft.CalculatedFieldID);
                // The number type comes from the definition when it is a NumberFieldType;
                // otherwise it stays null and is taken from the first field read below.
                _numberFieldType = bft as NumberFieldType;
                if (bft == null)
                {
                    __logger.Error(string.Format("Error getting field definition for calculated field for working type '{0}'. Field Defintion does not exist. Please check your calulated field definitions.", ct.Name));
                    return;
                }
                IEnumerable<ContentTypeBasedObject> prots = null;
                // Working types match protocols by their WartungsObjekt ID. Document types are
                // read from the object's own Dokumente, and a missing object leaves prots null, so
                // nothing is added.
                if (cft.IsWorkingType)
                {
                    prots = DataContainer.Instance.Protokolle.Where(x => x.WartungsObjekt.ID == WartungsObjektId && x.ContentType != null && x.ContentType.ID == cft.WorkingTypeID);
                }
                else
                {
                    WartungsObject wartObj = DataContainer.Instance.WartungsObjekte.FirstOrDefault(x => x.ID == WartungsObjektId);
                    if (wartObj != null)
                    {
                        prots = wartObj.Dokumente.Where(x => x.ContentType != null && x.ContentType.ID == cft.DocumentTypeID);
                    }
                }
                if (prots != null)
                {
                    foreach (ContentTypeBasedObject prot in prots)
                    {
                        BaseField field = prot.Fields.FirstOrDefault(x => x.BaseFieldType.ID == bft.ID);
                        string strValue = field != null ? field.GetFieldValue(CultureInfo.CurrentUICulture) : null;
                        if (_numberFieldType == null)
                        {
                            //Hier wird der erste wahre Wert bestimmt.
                            ICalculationField calculationField = field as ICalculationField;
                            NumberField numberField = field as NumberField;
                            if (calculationField != null)
                            {
                                _numberFieldType = calculationField.GetNumberFieldTypeOfCalculatingFields();
                            }
                            else if (numberField != null)
                            {
                                _numberFieldType = numberField.BaseFieldType as NumberFieldType;
                            }
                        }
                        // An absent field or empty text contributes 0 to both lists.
                        int intValue = 0;
                        double dblValue = 0.0;
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            // A value such as "2,5" fails the integer parse and marks the set as
                            // non-integer; its double is still parsed under the UI culture.
                            if (!int.TryParse(strValue, NumberStyles.Integer, CultureInfo.CurrentUICulture, out intValue))
                            {
                                //Int-Wert passt nicht zum Feld-Typ. Mindestens ein Double-Wert ist darin enthalten.
                                _valueIsInt = false;
                            }
                            double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentUICulture, out dblValue);
                        }
                        values.Add(intValue);
                        doubleValues.Add(dblValue);
                        // Only WartungsProtokoll entries carry an execution time, so documents add
                        // to values and doubleValues but not to the year and month groups.
                        WartungsProtokoll wp = prot as WartungsProtokoll;
                        if (wp != null)
                        {
                            // When the date filter is on, it keeps only protocols whose execution
                            // date lies within FilterStart and FilterEnd inclusive, compared by
                            // date alone; values and doubleValues above are filled regardless of
                            // the filter.
                            if (!DataContainer.Instance.Protokolle.FilterByDateSpan || (wp.ExecutionTime.Date >= DataContainer.Instance.Protokolle.FilterStart.Date && wp.ExecutionTime.Date <= DataContainer.Instance.Protokolle.FilterEnd.Date))
                            {
                                if (!_yearValues.ContainsKey(wp.ExecutionTime.Year))
                                {
                                    _yearValues.Add(wp.ExecutionTime.Year, new List<double>());
                                }
                                _yearValues[wp.ExecutionTime.Year].Add(dblValue);
                                // The month key counts months from year zero, so year Y and month
                                // M give Y*12 + M - 1. December of Y is Y*12 + 11 and the
                                // following January is (Y+1)*12, which keeps keys distinct and
                                // ordered across years.
                                int monthkey = (wp.ExecutionTime.Year * 12 + (wp.ExecutionTime.Month - 1));
                                if (!_monthValues.ContainsKey(monthkey))
                                {
                                    _monthValues.Add(monthkey, new List<double>());
                                }
                                _monthValues[monthkey].Add(dblValue);
                            }
                        }
                    }
                }
            }
            // Set even when no protocol matched, so an empty result is kept as well.
            CalculationField.FieldValueHasBeenCalculated = true;
        }

        #endregion Methodes
    }
}
