/*
 * Collects the values of one number field from every maintenance object of a configured object
 * type that lies below a parent object, and stores them in the inherited fields for the base
 * calculator. ReadValues resets the inherited lists and the year and month dictionaries. It then
 * resolves the object type and field definition in DataContainer.Instance and walks the matching
 * child objects. For each child it parses the field value and merges the year and month values of
 * child fields that are themselves calculated. The FieldValueHasBeenCalculated flag on the
 * calculation field makes this read happen once per field.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    public class SubWartungsObjectNumberFieldCalculator : BaseNumberFieldCalculator, ISubWartungsObjectNumberFieldCalculator
    {
        #region Loggung

        private static readonly ILog __logger = LogManager.GetLogger(typeof(SubWartungsObjectNumberFieldCalculator));
        #endregion Logging

        /// <summary>
        /// Die ID des übergeordneten Wartungsobjekts.
        /// </summary>
        private string _parentWartungsObjektId;

        /// <summary>
        /// ID of the object whose descendants are read; the factory passes the content-type based
        /// object's ID here.
        /// </summary>
        public string ParentWartungsObjektId
        {
            get 
            {
                return _parentWartungsObjektId; 
            }
            set
            {
                _parentWartungsObjektId = value;
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="parentObjectId"></param>
        public SubWartungsObjectNumberFieldCalculator(string parentObjectId)
        {
            this.ParentWartungsObjektId = parentObjectId;
        }

        protected override void ReadValues()
        {
            // Once the flag is set, later calls keep the values already collected; the error
            // returns below leave the flag unset, so a later call tries again.
            if (CalculationField.FieldValueHasBeenCalculated)
            {
                return;
            }
            _valueIsInt = true;
            _numberFieldType = null;
            _yearValues = new Dictionary<int, List<double>>();
            _monthValues = new Dictionary<int, List<double>>();
            // Only BerechnungUnterObjekteFelder fields are read; for any other type values and
            // doubleValues are not recreated, the year and month dictionaries stay empty, and the
            // flag is still set.
            if (CalculationField != null && CalculationField.BaseFieldType.FieldType == FieldType.BerechnungUnterObjekteFelder)
            {
                values = new List<int>();
                doubleValues = new List<double>();
                CalculationSubObjectsFieldFieldType cft = CalculationField.BaseFieldType as CalculationSubObjectsFieldFieldType;
                ContentType ct = DataContainer.Instance.ContentTypes.FirstOrDefault(x => x.ID == cft.ObjectTypeID);
                if (ct == null)
                {
                    __logger.Error("Content Type not found for calulated field. Please check your calculated field definitions.");
                    return;
                }

                BaseFieldType bft = ct.FieldDefinitions.FirstOrDefault(x => x.ID == cft.CalculatedFieldID);
                // The number type comes from the definition when it is a NumberFieldType;
                // otherwise it stays null and is taken from the first child field below.
                _numberFieldType = bft as NumberFieldType;
                if (bft == null)
                {
                    __logger.Error("Error getting field definition for calculated field for object type. Field Defintion does not exist. Please check your calulated field definitions.");
                    return;
                }
                // Only objects that have a parent and the configured content type qualify; whether
                // that parent chain reaches ParentWartungsObjektId is checked per object in the
                // loop.
                IEnumerable<WartungsObject> relevantWartungsObjekte = DataContainer.Instance.WartungsObjekte.Where(x => x.ParentObject != null && x.ContentType != null && x.ContentType.ID == cft.ObjectTypeID);
                foreach (WartungsObject wo in relevantWartungsObjekte)
                {
                    //isChildOf berücksichtigt bereits direkt enthaltene Child-Objekte beliebiger Tiefe
                    if (wo.IsChildOf(ParentWartungsObjektId))
                    {
                        BaseField field = wo.Fields.FirstOrDefault(x => x.BaseFieldType.ID == bft.ID);
                        string strValue = field != null ? field.GetFieldValue(CultureInfo.CurrentUICulture) : null;
                        if (_numberFieldType == null)
                        {
                            //Hier wird der erste wahre Wert bestimmt.
                            //Beim selben Zeitpunkt können auch verschiedene Zahlentypen in einem Feld vorkommen, ist dann aber sicher nicht einheitlich formatierbar.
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
                        // A missing field or empty text adds 0 to both lists, so every matching
                        // child contributes exactly one entry to values and doubleValues.
                        int intValue = 0;
                        double dblValue = 0;
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            // A single value that is not an integer, e.g. "2,5", marks the whole
                            // set as non-integer; its double is still parsed, and a failed double
                            // parse leaves 0.
                            if (!int.TryParse(strValue, out intValue))
                            {
                                //Int-Wert passt nicht zum Feld-Typ. Mindestens ein Double-Wert ist darin enthalten.
                                _valueIsInt = false;
                            }
                            // Parsing uses the UI culture, the same one the value was
                            // formatted with above.
                            double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentUICulture, out dblValue);
                        }
                        values.Add(intValue);
                        doubleValues.Add(dblValue);

                        ICalculationField cfield = field as ICalculationField;
                        // Only calculated child fields carry year and month values. Their per-key
                        // values are gathered into lists, so two children with the same year key
                        // give a list of two doubles. Plain number fields add nothing here.
                        if (cfield != null)
                        {
                            Dictionary<int, double> childYearValues = cfield.GetYearValues();
                            foreach (KeyValuePair<int, double> item in childYearValues)
                            {
                                if (!_yearValues.ContainsKey(item.Key))
                                {
                                    _yearValues.Add(item.Key, new List<double>());
                                }
                                _yearValues[item.Key].Add(item.Value);
                            }
                            Dictionary<int, double> childMonthValues = cfield.GetMonthValues();
                            foreach (KeyValuePair<int, double> item in childMonthValues)
                            {
                                if (!_monthValues.ContainsKey(item.Key))
                                {
                                    _monthValues.Add(item.Key, new List<double>());
                                }
                                _monthValues[item.Key].Add(item.Value);
                            }

                        }
                    }
                }
            }
            // Marks the field as read even when no child matched or the field type did not fit, so
            // an empty result is kept too.
            CalculationField.FieldValueHasBeenCalculated = true;
        }
    }
}
