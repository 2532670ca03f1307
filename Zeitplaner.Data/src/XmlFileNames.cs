/*
 * Holds the XML element names (xmlfiletag) and the attribute names (xmlfileattr) of the planner
 * file as string constants, so writing code such as ZplFileSaver uses one spelling for each name.
 * The constants are compile-time values: C# copies them into every assembly that uses them, so
 * after a change each of those assemblies must be rebuilt. Changing a spelling also changes the
 * text of every file written afterwards. XML names are case-sensitive, so pairs such as farbe and
 * Farbe, or link and Link, are different names.
 */
namespace Zeitplaner.Data
{
    /// <summary>
    /// Elementnamen der Zeitplaner-Datei und der Nebendateien
    /// </summary>
    public static class xmlfiletag
    {
        /// <summary>
        /// Child element of an address book entry that holds one telephone number, e-mail, web
        /// address, free field, bank account, image or address reference. AddressAttrID says which
        /// of these it is.
        /// </summary>
        public const string AddressAttr = "AddressAttr";
        /// <summary>
        /// One element per address book entry of any kind. The AdressEintrag attribute tells the
        /// kinds apart, as the saver writes Adresse, Bank, Person, Organisation and Group under
        /// this one element name.
        /// </summary>
        public const string adresseintrag = "adresseintrag";
        public const string adressliste = "adressliste";
        public const string aktion = "aktion";
        public const string aktionsliste = "aktionsliste";
        /// <summary>
        /// Child element of appointments, tasks, actions, to-dos and notes. The same name serves
        /// the alarm, each agenda item and each attendee, and its ID attribute ("Alarm", "Agenda",
        /// "Teilnehmer") says which one it is.
        /// </summary>
        public const string Attr = "Attr";
        public const string aufgabe = "aufgabe";
        public const string aufgabenliste = "aufgabenliste";
        /// <summary>
        /// One element per stored calendar day inside the tagesdatenliste list.
        /// </summary>
        public const string day = "day";
        public const string EmailAccount = "EmailAccount";
        public const string EmailAccountListe = "EmailAccountListe";
        /// <summary>
        /// Used both for the entries of farbliste and for the color children of each day element,
        /// so the element name alone does not tell the two uses apart.
        /// </summary>
        public const string farbe = "farbe";
        public const string farbliste = "farbliste";
        public const string feiertag = "feiertag";
        public const string feiertagsliste = "feiertagsliste";
        public const string ferientermin = "ferientermin";
        public const string ferienterminliste = "ferienterminliste";
        public const string fortschreibung = "fortschreibung";
        public const string fortschreibungsliste = "fortschreibungsliste";
        /// <summary>
        /// Reference element that carries only an ID. Group and anniversary members are written
        /// this way and not as full copies.
        /// </summary>
        public const string item = "item";
        public const string kategorie = "kategorie";
        public const string kategorieliste = "kategorieliste";
        public const string link = "link";
        public const string linkliste = "linkliste";
        /// <summary>
        /// Every list in the file uses this same element name. The ListName attribute carries the
        /// actual list name, so lists are told apart by that attribute value and not by the tag.
        /// </summary>
        public const string Liste = "Liste";
        public const string musikdatei = "musikdatei";
        public const string musikdateiliste = "musikdateiliste";
        public const string notiz = "notiz";
        public const string notizliste = "notizliste";
        public const string tagesdatenliste = "tagesdatenliste";
        public const string termin = "termin";
        public const string terminliste = "terminliste";
        public const string todo = "todo";
        public const string todoliste = "todoliste";
        public const string user = "user";
        public const string userdatenliste = "userdatenliste";
        /// <summary>
        /// Root element. The saver gives it the culture and FileVersion attributes, and the hash
        /// attribute is added after them.
        /// </summary>
        public const string Zeitplaner = "Zeitplaner";
    }

    /// <summary>
    /// Attributnamen der Zeitplaner-Datei und der Nebendateien
    /// </summary>
    public static class xmlfileattr
    {
        public const string Active = "Active";
        public const string AddressAttrID = "AddressAttrID";
        /// <summary>
        /// Holds the kind of an adresseintrag element, for example Person or Bank.
        /// </summary>
        public const string AdressEintrag = "AdressEintrag";
        public const string Anrede = "Anrede";
        public const string AtFarbe = "AtFarbe";
        public const string AtFreeHolidays = "AtFreeHolidays";
        public const string AtHolidays = "AtHolidays";
        public const string AtSaturdays = "AtSaturdays";
        public const string AtSundays = "AtSundays";
        public const string AtWeekends = "AtWeekends";
        public const string BackColor = "BackColor";
        /// <summary>
        /// Lower case, unlike most attribute names. The name must match exactly when it is read.
        /// </summary>
        public const string bic = "bic";
        public const string BirthDate = "BirthDate";
        public const string blz = "blz";
        public const string BornName = "BornName";
        public const string Choice = "Choice";
        public const string City = "City";
        public const string Company = "Company";
        public const string Contact = "Contact";
        public const string Count = "Count";
        public const string Country = "Country";
        public const string created = "created";
        public const string createdby = "createdby";
        public const string Date = "Date";
        public const string DayInfo = "DayInfo";
        public const string DayOfWeek = "DayOfWeek";
        /// <summary>
        /// Used with InDays on an absolute alarm: the saver writes the number of days of
        /// pre-warning here.
        /// </summary>
        public const string Days = "Days";
        public const string DeathDate = "DeathDate";
        public const string description = "description";
        public const string Details = "Details";
        public const string End = "End";
        public const string FamilyStatus = "FamilyStatus";
        /// <summary>
        /// Attribute that refers to a color. Do not confuse it with the element name
        /// xmlfiletag.farbe, which differs only in case.
        /// </summary>
        public const string Farbe = "Farbe";
        public const string FileName = "FileName";
        public const string FirstName = "FirstName";
        public const string ForeColor = "ForeColor";
        public const string Fortschreibung = "Fortschreibung";
        public const string Free = "Free";
        public const string FromEmailAddress = "FromEmailAddress";
        public const string FromName = "FromName";
        public const string Gender = "Gender";
        public const string Group = "Group";
        public const string HatchNr = "HatchNr";
        public const string Height = "Height";
        public const string Host = "Host";
        public const string Hsnr = "Hsnr";
        public const string iban = "iban";
        /// <summary>
        /// Serves several purposes. It holds an item's own ID, the discriminator text of Attr
        /// elements, and the referenced address or bank inside AddressAttr elements.
        /// </summary>
        public const string ID = "ID";
        public const string InDays = "InDays";
        public const string InMonth = "InMonth";
        public const string Kategorie = "Kategorie";
        public const string lastmodified = "lastmodified";
        public const string lastmodifiedby = "lastmodifiedby";
        public const string LastName = "LastName";
        public const string Left = "Left";
        public const string LegalForm = "LegalForm";
        /// <summary>
        /// Attribute reference to a link. The element name is the lower-case xmlfiletag.link.
        /// </summary>
        public const string Link = "Link";
        public const string LinkValue = "LinkValue";
        public const string ListName = "ListName";
        public const string Location = "Location";
        public const string login = "login";
        public const string MailName = "MailName";
        public const string MusicFile = "MusicFile";
        /// <summary>
        /// Lower-case name attribute. Some lists in the saver write a literal "Name" instead, which
        /// is a different attribute.
        /// </summary>
        public const string name = "name";
        public const string NameDate = "NameDate";
        public const string NamePrefix = "NamePrefix";
        public const string NameSuffix = "NameSuffix";
        public const string NoBackColor = "NoBackColor";
        public const string Option = "Option";
        /// <summary>
        /// Shared by user accounts and e-mail accounts, though the saver stores the value
        /// differently for each: Base64 text for users and DataEncoder output for e-mail accounts.
        /// </summary>
        public const string password = "password";
        public const string PauseDuration = "PauseDuration";
        public const string PauseInMin = "PauseInMin";
        public const string Plz = "Plz";
        public const string Port = "Port";
        public const string Position = "Position";
        public const string Postfach = "Postfach";
        public const string PostIt = "PostIt";
        public const string PostItColor = "PostItColor";
        public const string PreWarningTS = "PreWarningTS";
        public const string Priority = "Priority";
        public const string Profession = "Profession";
        public const string RefHoliday = "RefHoliday";
        public const string Region = "Region";
        public const string RepeatTimes = "RepeatTimes";
        public const string RepeatTS = "RepeatTS";
        public const string ReplyToEmailAddress = "ReplyToEmailAddress";
        public const string Salutation = "Salutation";
        public const string SendAcknowledgment = "SendAcknowledgment";
        public const string Show = "Show";
        public const string Start = "Start";
        public const string Status = "Status";
        public const string Stop = "Stop";
        public const string Street = "Street";
        public const string SuperItem = "SuperItem";
        public const string TaxNr = "TaxNr";
        public const string Timeout = "Timeout";
        public const string Title = "Title";
        public const string Top = "Top";
        public const string UId = "UId";
        public const string UseCredentials = "UseCredentials";
        public const string UsePostItColorAsBackColor = "UsePostItColorAsBackColor";
        public const string UserDays = "UserDays";
        public const string UserName = "UserName";
        public const string UseSSL = "UseSSL";
        /// <summary>
        /// Written as a bool on links, colors, categories and holidays.
        /// </summary>
        public const string ValidInfinite = "ValidInfinite";
        public const string Value = "Value";
        public const string WholeDay = "WholeDay";
        public const string Width = "Width";
        public const string WithForeColor = "WithForeColor";
        public const string WithHatch = "WithHatch";
        /// <summary>
        /// Despite the name, the saver writes the integer value of an address option here, not a
        /// bool.
        /// </summary>
        public const string withPostfach = "withPostfach";
        public const string WithRepeat = "WithRepeat";
    }
}
