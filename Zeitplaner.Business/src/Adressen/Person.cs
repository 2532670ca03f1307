using System;
using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Eine Person des Adressbuchs
    /// </summary>
    public class Person : BaseAddressBookItem
    {
        /// <summary>
        /// steht für "kein Datum" (Geburts- und Namenstag); ersetzt Daten vor 1753
        /// </summary>
        public static readonly DateTime NoDate = new DateTime(1753, 1, 1);

        public Person()
        {
            BirthDate = NoDate;
            NameDate = NoDate;
            DeathDate = DateTime.MaxValue;
            ShowInBirthdayList = true;
            FurtherFirstNames = new List<string>();
            MobilePhones = new List<Telefon>();
            Messenger = new List<Messenger>();
        }

        public string Salutation { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public List<string> FurtherFirstNames { get; private set; }
        public string LastName { get; set; }
        public string BornName { get; set; }
        public string NamePrefix { get; set; }
        public string NameSuffix { get; set; }
        public string CallName { get; set; }
        public string ArtificialName { get; set; }
        public Gender Gender { get; set; }
        public FamilyStatus FamilyStatus { get; set; }

        /// <summary>
        /// NoDate, wenn nicht bekannt
        /// </summary>
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Namenstag (nur Tag und Monat zählen); NoDate, wenn nicht bekannt
        /// </summary>
        public DateTime NameDate { get; set; }

        /// <summary>
        /// DateTime.MaxValue, solange die Person lebt
        /// </summary>
        public DateTime DeathDate { get; set; }

        public bool BirthDateExists
        {
            get { return BirthDate != NoDate; }
        }

        public bool ShowInBirthdayList { get; set; }
        public string Company { get; set; }
        public string Profession { get; set; }
        public string Position { get; set; }
        public List<Telefon> MobilePhones { get; private set; }
        public List<Messenger> Messenger { get; private set; }

        /// <summary>
        /// Name, sonst "Vorname Nachname"
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return Name;
            return ((FirstName ?? string.Empty) + " " + (LastName ?? string.Empty)).Trim();
        }
    }
}
