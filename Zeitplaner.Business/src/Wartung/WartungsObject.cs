/*
 * Models a maintenance object within a parent hierarchy; it carries its own fields and a list of
 * protocols. Setting ParentObject checks the ancestor chain so that no object becomes its own
 * ancestor, and IsChildOf walks the same chain by ID. Clone builds a copy through a calculator
 * factory that is pointed at the copy before the fields are cloned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zeitplaner.Business.Grouping;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Details zum Wartungsobjekt
    /// </summary>
    public class WartungsObject : ContentTypeAndDocumentBasedObject
    {
        /// <summary>
        /// Changing Protokolle or its contents does not raise this event by itself; callers raise
        /// it with NotifyProtokollListeChanged.
        /// </summary>
        public event EventHandler ProtokollListeChanged;

        private WartungsObject _parent;
        private IList<WartungsProtokoll> _protokolle;

        #region Properties
        public virtual WartungsObject ParentObject
        {
            get { return _parent; }
            set
            {
                // Null is always accepted and detaches the object, while any other parent that
                // would close a loop throws.
                if (value == null || CheckHierachie(value))
                    _parent = value;
                else
                    throw new HierarchyCircularReferenceException(
                        "Das Objekt darf nicht sich selber oder einem sich untergeordneten Objekt zugeordnet werden.");
            }
        }

        public virtual bool IsFolder
        {
            get
            {
                // An object without a content type is never a folder.
                return ContentType != null && ContentType.IsFolderContentType;
            }
        }

        /// <summary>
        /// Hierachie prüfen
        /// </summary>
        /// <returns>true = OK, false = Hierachie unzulässig</returns>
        private bool CheckHierachie(WartungsObject testItem)
        {
            // Walks up from the proposed parent: if A is the parent of B, setting A.ParentObject
            // to B reaches A on the first step and returns false.
            if (this == testItem)
                return false;

            var currLookItem = testItem.ParentObject;
            while (currLookItem != null && currLookItem != this)
                currLookItem = currLookItem.ParentObject;

            return currLookItem != this;
        }

        /// <summary>
        /// Protokoll-Liste
        /// </summary>
        public IList<WartungsProtokoll> Protokolle
        {
            get { return _protokolle; }
            set { _protokolle = value; }
        }
        #endregion

        #region Constructore
        public WartungsObject()
        {
            Protokolle = new List<WartungsProtokoll>();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
        #endregion

        #region ToString
        public override string ToString()
        {
            if (ParentObject != null)
                return string.Format("{0} ({1})", Name, ParentObject.Name);
            return Name;
        }
        #endregion

        #region Public Methods
        public string ToString(bool showParentName)
        {
            if (showParentName)
                return ToString();
            return Name;
        }

        /// <summary>
        /// Benachrichtigt die Protokollliste
        /// </summary>
        public void NotifyProtokollListeChanged()
        {
            if (ProtokollListeChanged != null)
            {
                ProtokollListeChanged(this, EventArgs.Empty);
            }
        }

        public bool ContainsFieldValue(string searchValue, CultureInfo culture)
        {
            string fieldValue;
            foreach (var field in Fields)
            {
                fieldValue = field.GetFieldValue(culture);
                // A null field value is skipped; the search goes on with the later fields.
                if (fieldValue == null)
                {
                    continue;
                }

                // This is a case-insensitive substring test under the given culture. An empty
                // searchValue matches the first field with a non-null value, and a null
                // searchValue throws there.
                if (fieldValue.ToUpper(culture).Contains(searchValue.ToUpper(culture)))
                {
                    return true;
                }
            }

            return false;
        }

        public WartungsObject Clone(ICalculatorFactory calculatorFactory)
        {
            // Protocols are not copied, so the copy starts with the empty list from the
            // constructor.
            var copy = new WartungsObject();
            copy.Name = Name;
            copy.Description = Description;
            copy.ContentType = ContentType;
            copy.Farbe = Farbe;
            copy.Kategorie = Kategorie;
            copy.Link = Link;
            // The copy is a new object outside any chain, so the parent check passes and the copy
            // becomes a sibling of this object under the same parent.
            copy.ParentObject = ParentObject;
            copy.StartDate = StartDate;
            copy.EndDate = EndDate;
            // The factory is set to the copy before the fields are cloned with it, and it still
            // refers to the copy after this method returns.
            calculatorFactory.ContentTypeBasedObject = copy;
            foreach (var field in Fields)
            {
                copy.Fields.Add(field.Clone(calculatorFactory));
            }

            return copy;
        }

        /// <summary>
        /// Prüft ob es sich bei dem angegebenen Wartungsobjekt um eines der übergeordneten Objekte handelt.
        /// </summary>
        public bool IsChildOf(string ParentWartungsObjektId)
        {
            var parnt = ParentObject;
            // Only ancestors are compared, never this object's own ID, and with no parent the
            // result is false.
            while (parnt != null && parnt.ID != ParentWartungsObjektId)
            {
                parnt = parnt.ParentObject;
            }

            return parnt != null && parnt.ID == ParentWartungsObjektId;
        }
        #endregion
    }
}
