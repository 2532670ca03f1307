using System;
using System.Collections.Generic;
using System.Linq;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Basis der Berechnungs-Felddefinitionen: Rechenart und Intervall sind die ersten beiden Teile
    /// der Einstellungen, danach folgen die IDs der berechneten Typen und Felder.
    /// </summary>
    public abstract class BaseCalculationFieldType : BaseFieldType, ICalculationFieldType
    {
        public CalculationType CalculationType { get; set; }

        public CalculationInvervalType CalculationInverval { get; set; }

        public override string GetFieldSettings()
        {
            return CalculationType + ";" + CalculationInverval + ";" + string.Join(";", GetIdParts());
        }

        /// <summary>
        /// Weniger als zwei Teile lassen alle Einstellungen unverändert; ungültige Namen werfen.
        /// </summary>
        public override void SetFieldSettings(string settings)
        {
            if (string.IsNullOrEmpty(settings))
                return;

            var splits = settings.Split(';');
            if (splits.Length > 1)
            {
                CalculationType = (CalculationType)Enum.Parse(typeof(CalculationType), splits[0]);
                CalculationInverval = (CalculationInvervalType)Enum.Parse(typeof(CalculationInvervalType), splits[1]);
                SetIdParts(splits.Skip(2).ToArray());
            }
        }

        /// <summary>
        /// Ersetzt jeden ID-Teil, der in idsMap als Schlüssel vorkommt, durch seine neue ID.
        /// </summary>
        public void UpdateCalculatedFieldIs(IDictionary<string, string> idsMap)
        {
            SetIdParts(GetIdParts().Select(id => id != null && idsMap.ContainsKey(id) ? idsMap[id] : id).ToArray());
        }

        /// <summary>
        /// die Teile der Einstellungen nach Rechenart und Intervall (die IDs, ggf. mit Schaltern)
        /// </summary>
        protected abstract IEnumerable<string> GetIdParts();

        protected abstract void SetIdParts(string[] ids);

        protected T CopyTo<T>(T copy) where T : BaseCalculationFieldType
        {
            copy.FieldType = FieldType;
            copy.Name = Name;
            copy.Required = Required;
            copy.OrderNo = OrderNo;
            copy.CalculationType = CalculationType;
            copy.CalculationInverval = CalculationInverval;
            copy.SetIdParts(GetIdParts().ToArray());
            return copy;
        }
    }

    /// <summary>
    /// Berechnung aus einem Feld der Protokolle eines Arbeitstyps (IsWorkingType) bzw. der Dokumente
    /// eines Dokumenttyps eines Wartungsobjekts.
    /// </summary>
    public class CalculationContentTypeFieldType : BaseCalculationFieldType
    {
        public CalculationContentTypeFieldType()
        {
            FieldType = FieldType.Berechnung;
            Description = "Berechnung";
            IsWorkingType = true;
        }

        public bool IsWorkingType { get; set; }

        public string WorkingTypeID { get; set; }

        public string DocumentTypeID { get; set; }

        public string CalculatedFieldID { get; set; }

        /// <summary>
        /// Format: Rechenart;Intervall;IsWorkingType;WorkingTypeID;DocumentTypeID;CalculatedFieldID
        /// </summary>
        protected override IEnumerable<string> GetIdParts()
        {
            return new[] { IsWorkingType.ToString(), WorkingTypeID, DocumentTypeID, CalculatedFieldID };
        }

        protected override void SetIdParts(string[] ids)
        {
            if (ids.Length > 3)
            {
                IsWorkingType = bool.Parse(ids[0]);
                WorkingTypeID = ids[1];
                DocumentTypeID = ids[2];
                CalculatedFieldID = ids[3];
            }
        }

        public override BaseFieldType Clone()
        {
            return CopyTo(new CalculationContentTypeFieldType());
        }
    }

    /// <summary>
    /// Berechnung aus anderen Feldern desselben Objekts (CalculatedFieldIDs)
    /// </summary>
    public class CalculationObjectFieldsFieldType : BaseCalculationFieldType
    {
        public CalculationObjectFieldsFieldType()
        {
            FieldType = FieldType.BerechnungFelder;
            Description = "Berechnung aus anderen Feldern";
            CalculatedFieldIDs = new List<string>();
        }

        public List<string> CalculatedFieldIDs { get; private set; }

        protected override IEnumerable<string> GetIdParts()
        {
            return CalculatedFieldIDs;
        }

        protected override void SetIdParts(string[] ids)
        {
            CalculatedFieldIDs = ids.Where(id => id.Length > 0).ToList();
        }

        public override BaseFieldType Clone()
        {
            return CopyTo(new CalculationObjectFieldsFieldType());
        }
    }

    /// <summary>
    /// Berechnung aus einem Feld aller untergeordneten Objekte eines Objekttyps (ObjectTypeID)
    /// </summary>
    public class CalculationSubObjectsFieldFieldType : BaseCalculationFieldType
    {
        public CalculationSubObjectsFieldFieldType()
        {
            FieldType = FieldType.BerechnungUnterObjekteFelder;
            Description = "Berechnung Felder untergeordneter Objekte";
        }

        public string ObjectTypeID { get; set; }

        public string CalculatedFieldID { get; set; }

        /// <summary>
        /// Format: Rechenart;Intervall;ObjectTypeID;CalculatedFieldID
        /// </summary>
        protected override IEnumerable<string> GetIdParts()
        {
            return new[] { ObjectTypeID, CalculatedFieldID };
        }

        protected override void SetIdParts(string[] ids)
        {
            if (ids.Length > 1)
            {
                ObjectTypeID = ids[0];
                CalculatedFieldID = ids[1];
            }
        }

        public override BaseFieldType Clone()
        {
            return CopyTo(new CalculationSubObjectsFieldFieldType());
        }
    }
}
