/*
 * Builds the four calculator kinds for one content-type based object, which is given either as the
 * object itself or only by its ID. The two number-field calculators take just an ID, and the ID
 * comes from ContentTypeBasedObject when one is set, otherwise from ContentTypeBasedObjectId. The
 * field-list and formula calculators take the object itself. Each Create call returns a new
 * instance, so calculators never share state through the factory.
 */
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    public class CalculatorFactory : ICalculatorFactory
    {
        #region Properties

        private string _contentTypeBasedObjectId;
        public string ContentTypeBasedObjectId
        {
            get { return _contentTypeBasedObjectId; }
            set
            {
                _contentTypeBasedObjectId = value;
            }
        }

        private ContentTypeBasedObject _contentTypeBasedObject;
        public ContentTypeBasedObject ContentTypeBasedObject
        {
            get { return _contentTypeBasedObject; }
            set
            {
                _contentTypeBasedObject = value;
            }
        }


        #endregion Properties

        public CalculatorFactory()
        {
        }

        public CalculatorFactory(string contentTypeBasedObjectId)
        {
            this.ContentTypeBasedObjectId = contentTypeBasedObjectId;
        }

        public CalculatorFactory(ContentTypeBasedObject contentTypeBasedObject)
        {
            // Copies the object's ID so both properties agree; with a null object the ID stays
            // null.
            this.ContentTypeBasedObject = contentTypeBasedObject;
            if (this.ContentTypeBasedObject != null)
            {
                this.ContentTypeBasedObjectId = this.ContentTypeBasedObject.ID;
            }
        }

        public IWartungObjectSubContentTypeNumberFieldCalculator CreateSubContentTypeCalculator()
        {
            // The object's ID wins whenever an object is set, because either property can be
            // changed on its own after construction.
            string id = null;
            if (this.ContentTypeBasedObject != null)
            {
                id = this.ContentTypeBasedObject.ID;
            }
            else
            {
                id = this.ContentTypeBasedObjectId;
            }
            return new WartungObjectSubContentTypeNumberFieldCalculator(id);
        }

        public IFieldListCalculator CreateObjectFieldsCalculator()
        {
            // Receives the object itself, which is null when the factory was built from an ID
            // alone or with the default constructor.
            return new FieldListCalculator(this.ContentTypeBasedObject);
        }

        public ISubWartungsObjectNumberFieldCalculator CreateSubObjectsFieldCalculator()
        {
            string id = null;
            if (this.ContentTypeBasedObject != null)
            {
                id = this.ContentTypeBasedObject.ID;
            }
            else
            {
                id = this.ContentTypeBasedObjectId;
            }
            return new SubWartungsObjectNumberFieldCalculator(id);
        }

        public IFormulaCalculator CreateFormulaCalculator()
        {
            return new FormulaCalculator(this.ContentTypeBasedObject);
        }
    }
}
