using System;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Wunsch, eine Ansicht zu öffnen: welche, zu welchem Datum und ob in einem neuen Fenster.
    /// </summary>
    public class AnsichtEventArgs : EventArgs
    {
        /// <summary>
        /// Ohne Datum gilt jetzt, im bestehenden Fenster.
        /// </summary>
        public AnsichtEventArgs(Ansicht ansicht)
            : this(ansicht, DateTime.Now, false)
        {
        }

        public AnsichtEventArgs(Ansicht ansicht, DateTime date, bool openNewWindow)
        {
            Ansicht = ansicht;
            Date = date;
            OpenNewWindow = openNewWindow;
        }

        public Ansicht Ansicht { get; private set; }
        public DateTime Date { get; private set; }
        public bool OpenNewWindow { get; private set; }
    }

    public class DataListTypeEventArgs : EventArgs
    {
        public DataListTypeEventArgs(DataListType dataListType)
        {
            DataListType = dataListType;
        }

        public DataListType DataListType { get; private set; }
    }

    public class AdressContainerEventArgs : EventArgs
    {
        public AdressContainerEventArgs(AddressDataListType addressDataListType)
        {
            AddressDataListType = addressDataListType;
        }

        public AddressDataListType AddressDataListType { get; private set; }
    }

    /// <summary>
    /// Liste des Wartungsplaners; Gruppe und Objekt schränken sie ein, null heißt alle.
    /// </summary>
    public class WartungsListTypeEventArgs : EventArgs
    {
        public WartungsListTypeEventArgs(WartungsListType dataListType, WartungsObjectGroup group, WartungsObject wartungsObject)
        {
            DataListType = dataListType;
            Group = group;
            WartungsObject = wartungsObject;
        }

        public WartungsListType DataListType { get; private set; }
        public WartungsObjectGroup Group { get; private set; }
        public WartungsObject WartungsObject { get; private set; }
    }
}
