/*
 * Keeps a list of holiday entries and answers date lookups on it: sorting by start, finding the
 * first entry that covers a date, testing whether any entry does, and joining the names of all
 * covering entries. Lookups scan in list order, so after Sortieren the first match is the one with
 * the earliest start.
 */
using System;
using System.Collections.Generic;
using Zeitplaner.Business.Datacontainer;

namespace Zeitplaner.Business.DataLists 
{
    /// <summary>
    /// kapselt die liste der verschiedenen ferientermine
    /// </summary>
    public class FerienterminListe : BaseList<Ferientermin> 
    {

        #region public methods

        /// <summary>
        /// sortiert die ferientermin-liste aufsteigend nach dem starttermin
        /// </summary>
        public void Sortieren() 
        {
            this.Sort(this.FerienterminVergleicher);
        }

        #endregion

        #region private methods

        private int FerienterminVergleicher(Ferientermin a, Ferientermin b)
        {
            return a.Start.CompareTo(b.Start);
        }

        public Ferientermin FerienTerminAtDate(DateTime date) 
        {
            foreach (var ft in this) 
            {
                if (ft.IsAtDate(date)) 
                {
                    return ft;
                }
            }
            // Null means no entry covers the date, and IsFerienAtDate relies on exactly that.
            return null;
        }

        public bool IsFerienAtDate(DateTime date) 
        {
            return FerienTerminAtDate(date)!=null;
        }

        public string FerienName(DateTime date) 
        {
            // When no entry covers the date, the result is an empty string rather than null.
            // Several matches are joined in list order, e.g. "A, B".
            string ret = "";
            foreach (var ft in this) 
            {
                if (ft.IsAtDate(date))
                    ret += ft.Name + ", ";
            }
            if (!string.IsNullOrEmpty(ret))
            {
                // remove last comma and whitespace
                return ret.Remove(ret.Length - 2);
            }
            else
                return ret;
        }

        #endregion

    }
}
