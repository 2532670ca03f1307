/*
 * Records one execution on a maintenance object, with who performed it, when, and the protocol
 * text, plus its own fields. The constructor requires the maintenance object. Clone builds a copy
 * for the same object through a calculator factory that is pointed at the copy before the fields
 * are cloned.
 */
using System;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Details zum Wartungsprotokol
    /// </summary>
    public class WartungsProtokoll : ContentTypeAndDocumentBasedObject
    {
        public WartungsProtokoll(WartungsObject wartungsObjekt)
        {
            if (wartungsObjekt == null)
            {
                throw new ArgumentNullException("Wartungsobjekt darf nicht null sein");
            }

            WartungsObjekt = wartungsObjekt;
        }

        #region Properties
        public string ExecutingPerson { get; set; }

        public DateTime ExecutionTime { get; set; }

        public string Protokoll { get; set; }

        public WartungsObject WartungsObjekt { get; set; }
        #endregion

        #region Public Methods
        public WartungsProtokoll Clone(ICalculatorFactory calculatorFactory)
        {
            // The copy shares this protocol's maintenance object by reference.
            var copy = new WartungsProtokoll(WartungsObjekt);
            copy.ExecutingPerson = ExecutingPerson;
            copy.ExecutionTime = ExecutionTime;
            copy.Protokoll = Protokoll;
            copy.ContentType = ContentType;
            copy.Farbe = Farbe;
            copy.Kategorie = Kategorie;
            copy.Link = Link;
            // The factory still refers to the copy after this method returns.
            calculatorFactory.ContentTypeBasedObject = copy;
            foreach (var field in Fields)
            {
                copy.Fields.Add(field.Clone(calculatorFactory));
            }

            return copy;
        }

        #endregion
    }
}
