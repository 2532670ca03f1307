using System.Collections.Generic;
using Zeitplaner.Business.Datacontainer;

namespace Zeitplaner.Business.DataLists
{

    /// <summary>
    /// kapselt eine liste von links
    /// </summary>
    public class LinkListe : BaseList<Link> 
    {

        #region public methods

        /// <summary>
        /// liefert eine liste mit allen links die zum angegebenen datum gültig sind
        /// </summary>
        /// <param name="datum">das zu prüfende datum</param>
        /// <returns>die liste mit gültigen links</returns>
        public IList<Link> GueltigeLinks(System.DateTime datum)
        {
            // Builds a new list on each call, so callers may change the result without affecting
            // this collection.
            IList<Link> result = new List<Link>();
            foreach (Link k in this)
                if (k.IsValid(datum))
                    result.Add(k);
            return result;
        }

        /// <summary>
        /// liefert eine liste mit allen links die zwischen dem angegebenen datum liegen
        /// </summary>
        /// <param name="ds">beginndatum des zeitraums</param>
        /// <param name="de">endedatum des zeitraums</param>
        /// <returns></returns>
        public IList<Link> GueltigeLinks(System.DateTime ds, System.DateTime de)
        {
            IList<Link> result = new List<Link>();
            foreach (Link k in this)
                if (k.IsValid(ds,de))
                    result.Add(k);
            return result;
        }

        /// <summary>
        /// liefert alle unterelemente/verknuepfungen des angegebenen links
        /// </summary>
        /// <param name="link">der zu prüfende link</param>
        /// <returns>die unterelemente des links</returns>
        public IList<Verknuepfung> GetAllChildLinks(Link link)
        {
            IList<Verknuepfung> retList = new List<Verknuepfung>();
            foreach (Link z in this)
            {
                if (z.IsSubItem(link))
                {
                    retList.Add(z);
                }
            }
            return retList;
        }

        /// <summary>
        /// prüft anhand des übergebenen namen, ob zu diesem bereits ein link angelegt ist
        /// </summary>
        /// <param name="linkName">der zu prüfende linkname</param>
        /// <param name="link">wenn link!=null und link.name=linkName dann keine prüfung, sonst prüfe linknamen</param>
        /// <returns></returns>
        public bool CheckForExistingName(string linkName, Link link)
        {
            // Keeping a link's own current name is not a conflict. Otherwise any other link with
            // that name counts, and Equals stops link from matching itself.
            if (link != null && link.Name == linkName)
                return false;
            else
            {
                foreach (Link k in this)
                {
                    if (k.Name == linkName && !k.Equals(link))
                        return true;
                }
                return false;
            }
        }

        #endregion
    }
}
