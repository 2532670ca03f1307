/*
 * Holds notes and lets callers raise NotizListeChanged, passing a note and two flags that tell
 * whether only its text or only its size or position changed. CountHaftNotizen scans every entry
 * on each read.
 */
using System;
using Zeitplaner.Business.Datacontainer;

namespace Zeitplaner.Business.DataLists 
{
    /// <summary>
    /// kapselt notizen liste
    /// </summary>
    public class NotizListe : BaseList<Notiz> 
    {

        public event EventHandler<NotizEventArgs> NotizListeChanged;

        #region public methods

        public void NotifyNotizListeChanged(object sender, Notiz notiz, bool onlyTextContentChanged, bool onlySizeOrPositionChanged) 
        {
            // When nothing has subscribed, the event is null and no event is raised.
            if (this.NotizListeChanged != null)
                this.NotizListeChanged(sender, new NotizEventArgs(notiz, onlyTextContentChanged, onlySizeOrPositionChanged));
        }

        #endregion

        #region public members

        public int CountHaftNotizen 
        {
            get 
            {
                int ret = 0;
                foreach (var n in this) 
                {
                    if (n.IsHaftNotiz) ret++;
                }
                return ret;
            }

        }

        #endregion

    }
}
