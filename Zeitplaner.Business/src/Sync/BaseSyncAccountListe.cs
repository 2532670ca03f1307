using System;

namespace Zeitplaner.Business.Sync
{
    /// <summary>
    /// Liste von Synchronisationskonten: meldet den Timerablauf jedes enthaltenen Kontos als
    /// SyncTimerElapsed mit dem Konto als Sender. Hinzufügen startet den Timer des Kontos,
    /// Entfernen und Leeren stoppen ihn.
    /// </summary>
    public class BaseSyncAccountListe<T> : BaseList<T> where T : BaseSyncAccount
    {
        public event EventHandler SyncTimerElapsed;

        public new void Add(T account)
        {
            lock (_lock)
            {
                base.Add(account);
                account.SyncTimerElapsed += Account_SyncTimerElapsed;
                account.SyncTimerEnabled = true;
            }
        }

        public new bool Remove(T account)
        {
            lock (_lock)
            {
                account.SyncTimerEnabled = false;
                account.SyncTimerElapsed -= Account_SyncTimerElapsed;
                return base.Remove(account);
            }
        }

        public new void Clear()
        {
            lock (_lock)
            {
                foreach (T account in this)
                {
                    account.SyncTimerEnabled = false;
                    account.SyncTimerElapsed -= Account_SyncTimerElapsed;
                }
                base.Clear();
            }
        }

        private void Account_SyncTimerElapsed(object sender, EventArgs e)
        {
            EventHandler handler = SyncTimerElapsed;
            if (handler != null)
                handler(sender, e);
        }
    }
}
