/*
 * Serializes all lists of DataContainer.Instance into one XML document and writes it to disk,
 * either as UTF-8 text or through FileEncoder. Save first has WriteXml build the raw XML, then
 * reloads it into an XmlDocument, adds the MD5 hash attribute to the root and writes the result
 * out again through an XmlWriter. WriteXml calls one Write method per list in a fixed order. Each
 * list method opens a Liste element with StartList and closes it with WriteEndElement. All helpers
 * write to the shared _w writer, which WriteXml sets, and all values pass through the Attr
 * overloads, which format them invariantly and skip nulls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.Email;
using Zeitplaner.Business.Security;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Schreibt die Zeitplaner-Datei so, wie ZplFileReader sie liest: alle Listen aus
    /// DataContainer.Instance, alle Werte invariant, die Prüfsumme als letztes Attribut des
    /// Wurzelelements, mit Passwort verschlüsselt
    /// </summary>
    public class ZplFileSaver
    {
        /// <summary>
        /// Werte über 20 liest der Reader als normale Datei, ohne die Zeiten umzurechnen
        /// </summary>
        private const int FileVersion = 21;

        /// <summary>
        /// Volle Genauigkeit ohne Zeitzone, damit Convert.ToDateTime den Wert unverändert liest
        /// </summary>
        private const string DateFormat = "yyyy-MM-ddTHH:mm:ss.fffffff";

        /// <summary>
        /// Invariant culture for numbers, bools, dates and field values. With it, 2.5 is written as
        /// "2.5" even on a system whose own culture writes "2,5".
        /// </summary>
        private static readonly CultureInfo __culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Target path. The constructors only store it, and nothing is touched until Save runs.
        /// </summary>
        private readonly string _fileName;
        /// <summary>
        /// Only affects the final write in Save. The hash is always computed over unindented XML.
        /// </summary>
        private readonly bool _saveFormattedXml;
        /// <summary>
        /// Null until WriteXml assigns it. After WriteXml returns it still points to the disposed
        /// writer, so the helper methods work only while WriteXml is running.
        /// </summary>
        private XmlWriter _w;

        /// <summary>
        /// Stores the settings only. No data is read and no file is written here.
        /// </summary>
        public ZplFileSaver(string fileName, bool saveFormattedXml)
        {
            _fileName = fileName;
            _saveFormattedXml = saveFormattedXml;
        }

        /// <summary>
        /// Export: ExportSettings hat keine Einstellungen, der Export schreibt die Datei wie beim Speichern
        /// </summary>
        public ZplFileSaver(string fileName, bool saveFormattedXml, ExportSettings exportSettings)
            : this(fileName, saveFormattedXml)
        {
        }

        /// <summary>
        /// No password, so the file is written as plain UTF-8 text.
        /// </summary>
        public void Save()
        {
            Save(null);
        }

        /// <summary>
        /// Speichert die Datei; ist pwd nicht leer, verschlüsselt mit pwd
        /// </summary>
        public void Save(string pwd)
        {
            // Der Reader prüft das OuterXml eines XmlDocument, das er über einen XmlReader lädt;
            // die Prüfsumme wird deshalb über genau dieses OuterXml gebildet.
            XmlDocument doc = new XmlDocument();
            // WriteXml writes without indentation, so the loaded document has no whitespace nodes
            // between elements.
            doc.Load(XmlReader.Create(new StringReader(WriteXml())));
            // The argument is evaluated before SetAttribute runs, so the hash covers the document
            // without the hash attribute. The root has only culture and FileVersion at this point,
            // so hash becomes its third and last attribute, and ZplFileChecker.DeleteHashFromXml
            // can strip exactly " hash=\"...\"" to get back the hashed text. CreateMD5Hash returns
            // 32 lower-case hex digits, which the checker's regex expects.
            doc.DocumentElement.SetAttribute(ZplFileChecker.HashAttribute,
                ZplFileChecker.CreateMD5Hash(doc.OuterXml, Encoding.UTF8));

            // Über den XmlWriter, nicht als OuterXml: nur er maskiert Tabulatoren in Attributen,
            // die der Reader sonst als Leerzeichen liest.
            StringBuilder sb = new StringBuilder();
            // An XmlWriter on a StringBuilder would declare utf-16, while the file is written as
            // UTF-8. Omitting the declaration avoids that mismatch, and the file starts directly
            // with the root element.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = _saveFormattedXml, OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                // The writer is disposed at the end of the using block, which flushes everything
                // into sb. sb is read only after that.
                doc.Save(writer);
            }

            // Both null and "" mean no encryption.
            if (string.IsNullOrEmpty(pwd))
            {
                // Overwrites an existing file. Encoding.UTF8 makes WriteAllText put a byte order
                // mark in front of the text.
                File.WriteAllText(_fileName, sb.ToString(), Encoding.UTF8);
            }
            else
            {
                // The encrypted content is the same text that the unencrypted branch would write,
                // hash attribute included.
                using (FileEncoder encoder = new FileEncoder(pwd))
                {
                    encoder.Encrypt(_fileName, sb.ToString(), pwd);
                }
            }
        }

        /// <summary>
        /// Listen, auf die andere verweisen, stehen vor diesen: der Reader löst IDs beim Lesen auf
        /// </summary>
        private string WriteXml()
        {
            // One reference to the singleton is passed to every list method, so all lists are read
            // from the same container.
            DataContainer dc = DataContainer.Instance;
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // Every helper below writes through this field. That is why the list methods must
                // be called only from inside this using block.
                _w = writer;
                // The root carries the culture marker and the file version. Save adds the hash
                // later.
                _w.WriteStartElement(xmlfiletag.Zeitplaner);
                Attr("culture", "invariant");
                Attr("FileVersion", FileVersion);

                // The order follows the rule in the summary. Content types come before the objects
                // that name them in ctid, objects come before the protocols that refer to them in
                // wid, and the address lists come before the appointments that refer to them in
                // AdrId. When a list is added, it belongs after every list it refers to.
                WriteUsers(dc);
                WriteEditors(dc);
                WriteFarben(dc);
                WriteKategorien(dc);
                WriteLinks(dc);
                WriteImportRules(dc);
                WriteTagesfarbwerte(dc);
                WriteTagesDaten(dc);
                WriteMusicFiles(dc);
                WriteFortSchemata(dc);
                WriteFortschreibungen(dc);
                // The three type lists share one writer method. Only the ListName value passed
                // here tells them apart, and "ContentTypes" has to match the comparison inside
                // WriteContentTypes exactly.
                WriteContentTypes("ContentTypes", dc.ContentTypes);
                WriteContentTypes("WorkingTypes", dc.WorkingTypes);
                WriteContentTypes("DocTypes", dc.DocumentTypes);
                WriteWartungsObjekte(dc);
                WriteWartungsProtokolle(dc);
                WriteWartungsGroups(dc);
                WriteAdressEntries(dc);
                WriteAnniversaries(dc);
                WriteTermine(dc);
                WriteAufgaben(dc);
                WriteTodos(dc);
                WriteNotizen(dc);
                WriteAktionen(dc);
                WriteFeiertage(dc);
                WriteFerientermine(dc);
                WriteEmailAccounts(dc);
                WriteGoogleAccounts(dc);
                WriteZplOnlineAccounts(dc);

                // Closes the root. Every list method closes its own Liste element, so after this
                // call all elements are closed.
                _w.WriteEndElement();
            }
            // No declaration and no indentation. Save relies on this form when it computes the
            // hash.
            return sb.ToString();
        }

        #region Listen

        private void WriteUsers(DataContainer dc)
        {
            StartList(xmlfiletag.userdatenliste);
            foreach (UserAccount acc in dc.UserAccounts)
            {
                _w.WriteStartElement(xmlfiletag.user);
                // Login and password are not stored as plain text but as their Base64 form from
                // ConvertHelper.StringToBase64.
                Attr(xmlfileattr.login, ConvertHelper.StringToBase64(acc.Login));
                Attr(xmlfileattr.password, ConvertHelper.StringToBase64(acc.Password));
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteEditors(DataContainer dc)
        {
            StartList("Editors");
            // List-level attributes must come right after StartList and before the first child
            // element, because XmlWriter rejects attributes once element content has started. The
            // same rule applies to every element in this class: all Attr calls come before any
            // child element.
            Attr("enabled", dc.EditorAccounts.Enabled);
            Attr("options", dc.EditorAccounts.Options);
            foreach (EditorAccount acc in dc.EditorAccounts)
            {
                _w.WriteStartElement(xmlfiletag.user);
                Attr(xmlfileattr.login, ConvertHelper.StringToBase64(acc.Login));
                Attr("admin", acc.IsAdmin);
                Attr("write", acc.WriteEnabled);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteFarben(DataContainer dc)
        {
            StartList(xmlfiletag.farbliste);
            // Deleted IDs are joined with ";", so two IDs "a" and "b" give "a;b". With no deleted
            // IDs, Join returns "", and that empty attribute is still written, because Attr skips
            // only null.
            Attr("DelIds", string.Join(";", dc.Farben.GetDeletedFarbIds));
            foreach (Farbe f in dc.Farben)
            {
                _w.WriteStartElement(xmlfiletag.farbe);
                // Writes the shared version and validity attributes first. The color-specific
                // values follow as further attributes of the same element.
                WriteVerknuepfung(f);
                Attr(xmlfileattr.BackColor, f.BackColor);
                Attr(xmlfileattr.ForeColor, f.ForeColor);
                Attr(xmlfileattr.HatchNr, f.HatchNumber);
                Attr(xmlfileattr.WithHatch, f.WithHatch);
                Attr("ShowInLegend", f.ShowInLegend);
                Attr("ShowAsChoice", f.ShowAsChoice);
                // A color without a Google ID has null here and gets no attribute at all.
                Attr("GoogleId", f.GoogleId);
                Attr("ParentGoogleFarbId", f.GoogleSuperFarbe);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteKategorien(DataContainer dc)
        {
            StartList(xmlfiletag.kategorieliste);
            // Deleted category IDs, joined with ";" in the same way as for colors.
            Attr("DelIds", string.Join(";", dc.Kategorien.GetDeletedKategorieIds));
            foreach (Kategorie k in dc.Kategorien)
            {
                _w.WriteStartElement(xmlfiletag.kategorie);
                WriteVerknuepfung(k);
                Attr(xmlfileattr.WithForeColor, k.WithColor);
                Attr(xmlfileattr.ForeColor, k.ForeColor);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteLinks(DataContainer dc)
        {
            StartList(xmlfiletag.linkliste);
            foreach (Link l in dc.Links)
            {
                _w.WriteStartElement(xmlfiletag.link);
                WriteVerknuepfung(l);
                Attr(xmlfileattr.LinkValue, l.LinkValue);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteImportRules(DataContainer dc)
        {
            StartList("ImportRules");
            Attr("UseForOutlook", dc.ImportRules.UseForOutlookImport);
            Attr("UseForIcs", dc.ImportRules.UseForIcsImport);
            foreach (ImportRule ir in dc.ImportRules)
            {
                _w.WriteStartElement("Rule");
                Attr(xmlfileattr.ID, ir.ID);
                Attr("Text", ir.Text);
                // The operator is stored by its enum member name. Renaming a member therefore
                // changes the file text, while the Choice values below are stored as numbers and
                // depend on the member values instead.
                Attr("Op", ir.Operator.ToString());
                Attr("CaseInvariant", ir.CaseInvariant);
                Attr(xmlfileattr.Farbe, ir.Farbe);
                Attr(xmlfileattr.Kategorie, ir.Kategorie);
                Attr(xmlfileattr.Link, ir.Link);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteTagesfarbwerte(DataContainer dc)
        {
            StartList("Tagesfarbwertliste");
            foreach (TagesfarbenValueGroup group in dc.TagesfarbenValueGroups)
            {
                // Two levels: one element per group and one Tagesfarbenwert child per value. These
                // use the capitalized literal "Name" and not xmlfileattr.name.
                _w.WriteStartElement("Tagesfarbenwertgruppe");
                Attr("Name", group.GroupName);
                foreach (TagesfarbenValue value in group.TagesfarbenValues)
                {
                    _w.WriteStartElement("Tagesfarbenwert");
                    Attr("ID", value.ID);
                    Attr("Name", value.Name);
                    Attr("Value", value.Value);
                    // Stored as the enum name, in the same way as Op in the import rules.
                    Attr("DrawingType", value.DrawingType.ToString());
                    _w.WriteEndElement();
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        /// <summary>
        /// Schreibt die SpeicherTage, die DataContainer vor dem Speichern aus den Tagen packt
        /// </summary>
        private void WriteTagesDaten(DataContainer dc)
        {
            StartList(xmlfiletag.tagesdatenliste);
            foreach (KalenderTag kt in dc.SpeicherTage)
            {
                _w.WriteStartElement(xmlfiletag.day);
                // Written with the full-precision DateFormat, so the time part is kept as well.
                Attr(xmlfileattr.Date, kt.Datum);
                Attr(xmlfileattr.DayInfo, kt.Tagesinfo);
                Attr("LastModified", kt.LastModifiedFarben);
                Attr("LastModifiedTagesInfo", kt.LastModifiedTagesInfo);
                foreach (IFarbe f in kt.Farben)
                {
                    // A day's color is either a plain IFarbe or an ITagesFarbe that wraps a color.
                    // In both cases ID names the color itself, and only the ITagesFarbe case adds
                    // Type, Value and DrawingType.
                    ITagesFarbe tf = f as ITagesFarbe;
                    _w.WriteStartElement(xmlfiletag.farbe);
                    Attr(xmlfileattr.ID, tf != null ? tf.Farbe : f);
                    if (tf != null)
                    {
                        Attr("Type", tf.TypeOfDrawing.ToString());
                        Attr("Value", tf.Value);
                        Attr("DrawingType", tf.DrawingType.ToString());
                    }
                    _w.WriteEndElement();
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteMusicFiles(DataContainer dc)
        {
            StartList(xmlfiletag.musikdateiliste);
            foreach (MusicFile f in dc.MusikDateien)
            {
                _w.WriteStartElement(xmlfiletag.musikdatei);
                Attr(xmlfileattr.FileName, f.FileName);
                Attr(xmlfileattr.ID, f.ID);
                Attr(xmlfileattr.name, f.Name);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteFortSchemata(DataContainer dc)
        {
            // The property names differ from the attribute names: NumberOfDays goes to MoveDays,
            // and FixSaturday and FixSunday go to FixSats and FixSuns. Fortschreibungen below
            // reuse the same attribute names.
            StartList("FortSchemata");
            foreach (WochenfortSchema s in dc.WochenFortSchemata)
            {
                _w.WriteStartElement("FortSchema");
                Attr("ID", s.ID);
                Attr("Name", s.Name);
                Attr("Schema", s.Schema);
                Attr("MoveDays", s.NumberOfDays);
                Attr("FixSats", s.FixSaturday);
                Attr("FixSuns", s.FixSunday);
                Attr("SeparateWeeks", s.SeparateWeeks);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteFortschreibungen(DataContainer dc)
        {
            StartList(xmlfiletag.fortschreibungsliste);
            foreach (Fortschreibung f in dc.Fortschreibungen)
            {
                _w.WriteStartElement(xmlfiletag.fortschreibung);
                WriteVersionable(f);
                Attr(xmlfileattr.AtFreeHolidays, f.AnWorkingFreeFeiertagen);
                Attr(xmlfileattr.AtHolidays, f.AnWorkingFeiertagen);
                Attr(xmlfileattr.AtSaturdays, f.AnSamstagen);
                Attr(xmlfileattr.AtSundays, f.AnSonntagen);
                Attr(xmlfileattr.AtWeekends, f.AnWochenEnden);
                Attr(xmlfileattr.RepeatTimes, f.AnzahlEintraege);
                // The kind is written as its integer value, so reordering or renumbering the enum
                // changes what stored numbers mean.
                Attr(xmlfileattr.Choice, (int)f.Art);
                Attr(xmlfileattr.UserDays, f.BenutzerTage);
                Attr(xmlfileattr.End, f.Ende);
                Attr(xmlfileattr.Farbe, f.FarbWahl);
                Attr(xmlfileattr.WithRepeat, f.MitWiederholung);
                Attr(xmlfileattr.AtFarbe, f.NurBeiFarbe);
                Attr(xmlfileattr.Start, f.Start);
                Attr("Schema", f.Schema);
                Attr("MoveDays", f.MoveDays);
                Attr("FixSats", f.FixSats);
                Attr("FixSuns", f.FixSuns);
                Attr("SeparateWeeks", f.SeparateWeeks);
                // The reference to the parent is stored as a plain value under ParentId.
                Attr("ParentId", f.ParentId);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        /// <summary>
        /// Objekt-, Arbeits- und Dokumenttypen: gleiche Form, Zusatzwerte je Liste
        /// </summary>
        private void WriteContentTypes(string listName, ContentTypeList types)
        {
            StartList(listName);
            foreach (ContentType ct in types)
            {
                _w.WriteStartElement("ct");
                WriteVersionable(ct);
                Attr(xmlfileattr.name, ct.Name);
                Attr(xmlfileattr.description, ct.Description);
                Attr("parentid", ct.SuperType);
                // An exact string comparison with the name passed from WriteXml. Only object types
                // get isfolder.
                if (listName == "ContentTypes")
                {
                    Attr("isfolder", ct.IsFolderContentType);
                }
                // Chosen by the runtime type, not by the list, so any WorkingType instance gets
                // the reminder and protocol attributes wherever it is written.
                WorkingType wt = ct as WorkingType;
                if (wt != null)
                {
                    Attr("type", wt.RememberType);
                    Attr("count", wt.RememberTimeCount);
                    Attr("daysbefore", wt.RememberDaysBefore);
                    Attr("prottype", wt.CreateProtkollType);
                    Attr("manprot", wt.AllowCreateProtokolls);
                }
                foreach (BaseFieldType fd in ct.FieldDefinitions)
                {
                    _w.WriteStartElement("field");
                    // The field type is stored by its enum name. GetFieldSettings supplies the
                    // type-specific settings as one string, and a null result writes no Settings
                    // attribute.
                    Attr("Type", fd.FieldType.ToString());
                    Attr(xmlfileattr.ID, fd.ID);
                    Attr(xmlfileattr.name, fd.Name);
                    Attr("req", fd.Required);
                    Attr("orderno", fd.OrderNo);
                    Attr("Settings", fd.GetFieldSettings());
                    _w.WriteEndElement();
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteWartungsObjekte(DataContainer dc)
        {
            StartList("WartungsObjekte");
            foreach (WartungsObject w in dc.WartungsObjekte)
            {
                _w.WriteStartElement("obj");
                WriteVersionable(w);
                Attr(xmlfileattr.name, w.Name);
                Attr(xmlfileattr.description, w.Description);
                Attr(xmlfileattr.Start, w.StartDate);
                Attr(xmlfileattr.End, w.EndDate);
                Attr(xmlfileattr.Farbe, w.Farbe);
                Attr(xmlfileattr.Kategorie, w.Kategorie);
                Attr(xmlfileattr.Link, w.Link);
                Attr("ctid", w.ContentType);
                // ParentObject is a WartungsObject and is written as its ID by the IBaseItem
                // overload. A top-level object has no parent and gets no parentid attribute.
                Attr("parentid", w.ParentObject);
                // Fields, documents and images become child elements, so this call must come after
                // every attribute of obj.
                WriteWartungsItems(w.Fields, w.Dokumente, w.Bilder);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteWartungsProtokolle(DataContainer dc)
        {
            StartList("WartungsProtokolle");
            foreach (WartungsProtokoll p in dc.Protokolle)
            {
                _w.WriteStartElement("prot");
                WriteVersionable(p);
                // The owning maintenance object is written as its ID. The object's own element was
                // written earlier in WartungsObjekte.
                Attr("wid", p.WartungsObjekt);
                Attr("Person", p.ExecutingPerson);
                Attr(xmlfileattr.description, p.Protokoll);
                // The execution time is kept with full precision, including the time of day.
                Attr(xmlfileattr.Date, p.ExecutionTime);
                Attr(xmlfileattr.Farbe, p.Farbe);
                Attr(xmlfileattr.Kategorie, p.Kategorie);
                Attr(xmlfileattr.Link, p.Link);
                Attr("ctid", p.ContentType);
                WriteWartungsItems(p.Fields, p.Dokumente, p.Bilder);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteWartungsGroups(DataContainer dc)
        {
            StartList("WGroups");
            foreach (WartungsObjectGroup ag in dc.WartungsObjectGroups)
            {
                _w.WriteStartElement("WGroup");
                WriteVersionable(ag);
                Attr(xmlfileattr.name, ag.Name);
                // Reference to the parent group. Groups are nested this way and not by nesting
                // elements.
                Attr(xmlfileattr.SuperItem, ag.SuperItem);
                foreach (WartungsObject w in ag.Items)
                {
                    // Members are written only as item references, and WriteItemRef skips null
                    // members.
                    WriteItemRef(w);
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        /// <summary>
        /// Adressen und Banken vor Personen und Organisationen, diese vor den Gruppen: jeder Eintrag
        /// verweist nur auf schon gelesene
        /// </summary>
        private void WriteAdressEntries(DataContainer dc)
        {
            StartList(xmlfiletag.adressliste);
            foreach (Address a in dc.Addresses)
            {
                StartAdressEintrag("Adresse", a);
                // The address option is written as its integer value under the withPostfach name.
                Attr(xmlfileattr.withPostfach, (int)a.AddressOption);
                Attr(xmlfileattr.City, a.City);
                Attr(xmlfileattr.Country, a.Country);
                Attr(xmlfileattr.Hsnr, a.StreetNumber);
                Attr("AdrAddInfo", a.AdrAddInfo);
                Attr(xmlfileattr.name, a.Name);
                Attr(xmlfileattr.Plz, a.Plz);
                Attr(xmlfileattr.Postfach, a.Postfach);
                Attr(xmlfileattr.Region, a.Region);
                Attr(xmlfileattr.Street, a.Street);
                // Telephone and fax numbers become AddressAttr children and come after all
                // attributes of the entry.
                WriteTelefone("Tel", a.TelNumbers);
                WriteTelefone("Fax", a.FaxNumbers);
                _w.WriteEndElement();
            }
            foreach (Bank b in dc.Banks)
            {
                StartAdressEintrag("Bank", b);
                Attr(xmlfileattr.bic, b.Bic);
                Attr(xmlfileattr.blz, b.Blz);
                Attr(xmlfileattr.Details, b.Details);
                Attr(xmlfileattr.LegalForm, b.LegalForm);
                Attr(xmlfileattr.name, b.Name);
                Attr(xmlfileattr.TaxNr, b.TaxNumber);
                Attr(xmlfileattr.UId, b.UId);
                _w.WriteEndElement();
            }
            foreach (Person p in dc.Persons)
            {
                StartAdressEintrag("Person", p);
                Attr(xmlfileattr.BirthDate, p.BirthDate);
                Attr(xmlfileattr.FirstName, p.FirstName);
                Attr(xmlfileattr.BornName, p.BornName);
                Attr(xmlfileattr.Company, p.Company);
                Attr(xmlfileattr.Details, p.Details);
                Attr(xmlfileattr.FamilyStatus, (int)p.FamilyStatus);
                Attr(xmlfileattr.Gender, (int)p.Gender);
                Attr(xmlfileattr.LastName, p.LastName);
                Attr(xmlfileattr.name, p.Name);
                Attr(xmlfileattr.NameDate, p.NameDate);
                Attr("ShowInBirthdayList", p.ShowInBirthdayList);
                Attr(xmlfileattr.NamePrefix, p.NamePrefix);
                Attr(xmlfileattr.NameSuffix, p.NameSuffix);
                Attr(xmlfileattr.Position, p.Position);
                Attr(xmlfileattr.Profession, p.Profession);
                Attr(xmlfileattr.Salutation, p.Salutation);
                Attr("CallName", p.CallName);
                Attr("Artificial", p.ArtificialName);
                Attr(xmlfileattr.DeathDate, p.DeathDate);
                Attr(xmlfileattr.Title, p.Title);
                // Address references, contact data, free fields, bank accounts and images come
                // first as children. Mobile numbers, messengers and further first names follow as
                // further AddressAttr children of the same entry.
                WriteAddressBookAttrs(p);
                WriteTelefone("Mobil", p.MobilePhones);
                foreach (Messenger m in p.Messenger)
                {
                    StartAddressAttr("Messenger");
                    Attr(xmlfileattr.name, m.Name);
                    Attr(xmlfileattr.Value, m.Value);
                    _w.WriteEndElement();
                }
                // Each further first name gets its own AddressAttr element, with the name in
                // Value.
                foreach (string firstName in p.FurtherFirstNames)
                {
                    StartAddressAttr("FirstName");
                    Attr(xmlfileattr.Value, firstName);
                    _w.WriteEndElement();
                }
                _w.WriteEndElement();
            }
            foreach (Organization o in dc.Organizations)
            {
                StartAdressEintrag("Organisation", o);
                Attr(xmlfileattr.Details, o.Details);
                Attr(xmlfileattr.LegalForm, o.LegalForm);
                Attr(xmlfileattr.name, o.Name);
                Attr(xmlfileattr.TaxNr, o.TaxNumber);
                Attr(xmlfileattr.UId, o.UId);
                Attr(xmlfileattr.Contact, o.ContactPartner);
                WriteAddressBookAttrs(o);
                _w.WriteEndElement();
            }
            foreach (AddressGroup ag in dc.AddressGroups)
            {
                // Groups come last, so every member referenced below has already been written in
                // this list.
                StartAdressEintrag("Group", ag);
                Attr(xmlfileattr.name, ag.Name);
                Attr(xmlfileattr.SuperItem, ag.SuperItem);
                foreach (BaseAddressBookItem item in ag.Items)
                {
                    WriteItemRef(item);
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteAnniversaries(DataContainer dc)
        {
            StartList("Jubilaeumsliste");
            foreach (Anniversary an in dc.Anniversaries)
            {
                _w.WriteStartElement("Jubilaeum");
                WriteVersionable(an);
                Attr(xmlfileattr.Start, an.StartDate);
                Attr(xmlfileattr.End, an.EndDate);
                Attr(xmlfileattr.description, an.Description);
                Attr(xmlfileattr.name, an.Name);
                // Only anniversaries check Items for null. The other loops over member collections
                // iterate without such a check.
                if (an.Items != null)
                {
                    foreach (BaseAddressBookItem item in an.Items)
                    {
                        WriteItemRef(item);
                    }
                }
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteTermine(DataContainer dc)
        {
            StartList(xmlfiletag.terminliste);
            // IDs of deleted appointments, joined with ";". An empty list is written as "".
            Attr("DelIds", string.Join(";", dc.Termine.GetDeletedTerminIds));
            foreach (Termin t in dc.Termine)
            {
                _w.WriteStartElement(xmlfiletag.termin);
                // Writes the shared entry and time attributes. OID, private and the maintenance
                // references are added after them, and the child elements come last.
                WriteZeitEintrag(t);
                Attr("OID", t.OID);
                Attr("private", t.IsPrivate);
                // Maintenance appointments also carry the object and working type they belong to.
                // Plain appointments have neither attribute.
                WartungsTermin wt = t as WartungsTermin;
                if (wt != null)
                {
                    Attr("wid", wt.WartungsObjekt);
                    Attr("workid", wt.WorkingType);
                }
                WriteZeitEintragAttrs(t);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteAufgaben(DataContainer dc)
        {
            StartList(xmlfiletag.aufgabenliste);
            foreach (Aufgabe t in dc.Aufgaben)
            {
                _w.WriteStartElement(xmlfiletag.aufgabe);
                WriteZeitEintrag(t);
                // The same maintenance references as for appointments, for tasks created from a
                // maintenance object.
                WartungsAufgabe wa = t as WartungsAufgabe;
                if (wa != null)
                {
                    Attr("wid", wa.WartungsObjekt);
                    Attr("workid", wa.WorkingType);
                }
                WriteZeitEintragAttrs(t);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteTodos(DataContainer dc)
        {
            StartList(xmlfiletag.todoliste);
            foreach (ToDo t in dc.ToDos)
            {
                _w.WriteStartElement(xmlfiletag.todo);
                // To-dos have no start, end or alarm. Only the shared entry attributes and the
                // attendees are written.
                WriteEintrag(t);
                WriteAttendees(t);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteNotizen(DataContainer dc)
        {
            StartList(xmlfiletag.notizliste);
            foreach (Notiz t in dc.Notizen)
            {
                _w.WriteStartElement(xmlfiletag.notiz);
                WriteEintrag(t);
                Attr(xmlfileattr.PostIt, t.IsHaftNotiz);
                Attr(xmlfileattr.PostItColor, t.HaftNotizFarbe);
                Attr(xmlfileattr.UsePostItColorAsBackColor, t.UseColorAsBackground);
                Attr("UseFarbeAsBackColor", t.UseFarbeAsBackColor);
                Attr(xmlfileattr.Left, t.Left);
                Attr(xmlfileattr.Top, t.Top);
                Attr(xmlfileattr.Width, t.Width);
                Attr(xmlfileattr.Height, t.Height);
                // No Font attribute is written when no font is set. Unlike all other values here,
                // this text follows the current culture, so a size of 8.25 points is written with
                // that culture's decimal separator.
                if (t.Font != null)
                {
                    // Gegenstück zu ConvertFromString im Reader (gleiche Kultur)
                    Attr("Font", System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(t.Font));
                }
                // The note body as RTF text. It is left out when null.
                Attr("Rtf", t.Rtf);
                WriteAttendees(t);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteAktionen(DataContainer dc)
        {
            StartList(xmlfiletag.aktionsliste);
            foreach (Aktion t in dc.Aktionen)
            {
                _w.WriteStartElement(xmlfiletag.aktion);
                WriteZeitEintrag(t);
                WriteZeitEintragAttrs(t);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteFeiertage(DataContainer dc)
        {
            StartList(xmlfiletag.feiertagsliste);
            foreach (Feiertag f in dc.Feiertage)
            {
                _w.WriteStartElement(xmlfiletag.feiertag);
                WriteVersionable(f);
                Attr(xmlfileattr.name, f.Name);
                Attr(xmlfileattr.Count, f.Anzahl);
                Attr(xmlfileattr.Show, f.Anzeigen);
                Attr(xmlfileattr.Free, f.Arbeitsfrei);
                Attr(xmlfileattr.Date, f.Datum);
                Attr(xmlfileattr.End, f.Endjahr);
                Attr(xmlfileattr.Farbe, f.BackColor);
                // The holiday kind and the weekday are stored as integer values.
                Attr(xmlfileattr.Choice, (int)f.Feiertagsart);
                Attr(xmlfileattr.InMonth, f.ImMonat);
                Attr(xmlfileattr.Start, f.Startjahr);
                Attr(xmlfileattr.ValidInfinite, f.Unbegrenzt);
                Attr(xmlfileattr.DayOfWeek, (int)f.Wochentag);
                // The reference holiday is written as a plain attribute under RefHoliday.
                Attr(xmlfileattr.RefHoliday, f.BezugsFeiertag);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteFerientermine(DataContainer dc)
        {
            StartList(xmlfiletag.ferienterminliste);
            foreach (Ferientermin f in dc.Ferientermine)
            {
                _w.WriteStartElement(xmlfiletag.ferientermin);
                WriteVersionable(f);
                Attr(xmlfileattr.End, f.Ende);
                Attr(xmlfileattr.WithHatch, f.WithHatch);
                Attr(xmlfileattr.HatchNr, f.HatchNumber);
                Attr(xmlfileattr.BackColor, f.BackColor);
                Attr(xmlfileattr.ForeColor, f.ForeColor);
                Attr(xmlfileattr.NoBackColor, f.NoBackColor);
                Attr(xmlfileattr.name, f.Name);
                Attr(xmlfileattr.description, f.Description);
                Attr(xmlfileattr.Start, f.Start);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteEmailAccounts(DataContainer dc)
        {
            StartList(xmlfiletag.EmailAccountListe);
            foreach (EmailAccount mail in dc.EmailAccounts)
            {
                _w.WriteStartElement(xmlfiletag.EmailAccount);
                Attr(xmlfileattr.FromEmailAddress, mail.FromEmailAddress);
                Attr(xmlfileattr.FromName, mail.FromName);
                Attr(xmlfileattr.Host, mail.Host);
                Attr(xmlfileattr.name, mail.Name);
                // Without a password no attribute is written. Otherwise a new DataEncoder is
                // created for this account, and the encrypted text is written.
                if (mail.Password != null)
                {
                    using (DataEncoder encoder = new DataEncoder("<data-encoder-key>"))
                    {
                        Attr(xmlfileattr.password, encoder.Encrypt(mail.Password));
                    }
                }
                Attr(xmlfileattr.Port, mail.Port);
                Attr(xmlfileattr.ReplyToEmailAddress, mail.ReplyToEmailAddress);
                Attr(xmlfileattr.SendAcknowledgment, mail.SendAcknowledgment);
                Attr(xmlfileattr.Timeout, mail.Timeout);
                Attr(xmlfileattr.UseCredentials, mail.UseCredentials);
                Attr(xmlfileattr.UserName, mail.UserName);
                Attr(xmlfileattr.UseSSL, mail.UseSsl);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteGoogleAccounts(DataContainer dc)
        {
            StartList("GoogleAccountNames");
            foreach (GoogleAccount g in dc.GoogleAccounts)
            {
                // Short element name, one per account.
                _w.WriteStartElement("g");
                Attr(xmlfileattr.name, g.Name);
                Attr("readonly", g.ReadOnly);
                Attr("AutoSync", g.AutoSync);
                Attr("SaveAfterSync", g.SaveAfterSync);
                Attr("SyncRepeatHours", g.SyncRepeatHours);
                Attr("SyncPastMonths", g.SyncPastMonths);
                Attr("SyncNextMonths", g.SyncNextMonths);
                Attr("SyncImportTermine", g.SyncImportTermine);
                Attr("SyncImportUpdate", g.SyncImportUpdate);
                Attr("SyncImportRules", g.SyncImportRules);
                Attr("SyncImportColors", g.SyncImportUsedColors);
                Attr("SyncImportAllColors", g.SyncImportAllColors);
                Attr("SyncDeleteCancelledEvents", g.SyncDeleteCancelledEvents);
                Attr("SyncDeleteEventsInGoogle", g.SyncDeleteEventsInGoogle);
                Attr("SyncExportTermine", g.SyncExportTermine);
                Attr("SyncExportUpdate", g.SyncExportUpdate);
                // The time zone is stored as its IANA name.
                Attr("TimeZone", g.IanaTimeZoneName);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        private void WriteZplOnlineAccounts(DataContainer dc)
        {
            StartList("ZplOnlineAccounts");
            foreach (ZplOnlineAccount a in dc.ZplOnlineAccounts)
            {
                // Short element name, one per account. Each import and export flag is written as
                // "True" or "False" through the bool overload.
                _w.WriteStartElement("z");
                Attr("UserName", a.UserName);
                Attr("Pwd", a.Password);
                Attr("AutoSync", a.AutoSync);
                Attr("AutoSave", a.AutoSave);
                Attr("SyncHours", a.SyncRepeatHours);
                Attr("LastMonths", a.LastMonths);
                Attr("NextMonths", a.NextMonths);
                Attr("ImportFarben", a.ImportFarben);
                Attr("ImportUpdateFarben", a.ImportUpdateFarben);
                Attr("DeleteFarben", a.DeleteFarben);
                Attr("ImportKategorien", a.ImportKategorien);
                Attr("ImportUpdateKategorien", a.ImportUpdateKategorien);
                Attr("DeleteKategorien", a.DeleteKategorien);
                Attr("ImportTermine", a.ImportTermine);
                Attr("ImportUpdateTermine", a.ImportUpdateTermine);
                Attr("DeleteTermine", a.DeleteTermine);
                Attr("ImportTagesfarben", a.ImportTagesfarben);
                Attr("ImportUpdateTagesfarben", a.ImportUpdateTagesfarben);
                Attr("ImportTagesinfos", a.ImportTagesinfos);
                Attr("ExportFarben", a.ExportFarben);
                Attr("ExportUpdateFarben", a.ExportUpdateFarben);
                Attr("ExportDeleteFarben", a.ExportDeleteFarben);
                Attr("ExportKategorien", a.ExportKategorien);
                Attr("ExportUpdateKategorien", a.ExportUpdateKategorien);
                Attr("ExportDeleteKategorien", a.ExportDeleteKategorien);
                Attr("ExportTermine", a.ExportTermine);
                Attr("ExportUpdateTermine", a.ExportUpdateTermine);
                Attr("ExportDeleteTermine", a.ExportDeleteTermine);
                Attr("ExportTagesfarben", a.ExportTagesfarben);
                Attr("ExportUpdateTagesfarben", a.ExportUpdateTagesfarben);
                Attr("ExportTagesinfos", a.ExportTagesinfos);
                _w.WriteEndElement();
            }
            _w.WriteEndElement();
        }

        #endregion Listen

        #region Teile mehrerer Listen

        private void WriteVersionable(VersionableBaseItem v)
        {
            // Identity and change-tracking attributes shared by all versionable items. Every
            // caller writes these first on its element.
            Attr(xmlfileattr.ID, v.ID);
            Attr(xmlfileattr.created, v.Created);
            Attr(xmlfileattr.createdby, v.CreatedBy);
            Attr(xmlfileattr.lastmodified, v.LastModified);
            Attr(xmlfileattr.lastmodifiedby, v.LastModifiedBy);
        }

        private void WriteVerknuepfung(Verknuepfung v)
        {
            // Links, colors and categories share these attributes on top of the version
            // attributes.
            WriteVersionable(v);
            Attr(xmlfileattr.name, v.Name);
            Attr(xmlfileattr.description, v.Description);
            Attr(xmlfileattr.Start, v.StartDate);
            Attr(xmlfileattr.End, v.EndDate);
            Attr(xmlfileattr.ValidInfinite, v.ValidInfinite);
            Attr(xmlfileattr.SuperItem, v.SuperItem);
        }

        /// <summary>
        /// Base attributes of every entry. To-dos and notes use only these, while appointments,
        /// tasks and actions add the time attributes through WriteZeitEintrag.
        /// </summary>
        private void WriteEintrag(Eintrag e)
        {
            WriteVersionable(e);
            Attr(xmlfileattr.Details, e.Details);
            Attr(xmlfileattr.Farbe, e.Farbe);
            Attr(xmlfileattr.Kategorie, e.Kategorie);
            Attr(xmlfileattr.Link, e.Link);
            Attr(xmlfileattr.name, e.Name);
            Attr(xmlfileattr.Location, e.Ort);
            Attr(xmlfileattr.Priority, (int)e.Prioritaet);
            Attr(xmlfileattr.Status, (int)e.Status);
            // The related address is written under AdrId. The address list is written earlier in
            // the file.
            Attr("AdrId", e.Address);
        }

        private void WriteZeitEintrag(ZeitEintrag z)
        {
            WriteEintrag(z);
            Attr(xmlfileattr.WholeDay, z.GanzTaegig);
            Attr(xmlfileattr.Start, z.Start);
            Attr(xmlfileattr.End, z.Ende);
            Attr("FarbeToJa", z.FarbeToJa);
            Attr("FarbeToJaAllDays", z.FarbeToJaAllDays);
            Attr(xmlfileattr.PauseInMin, z.PauseInMinuten);
            Attr(xmlfileattr.PauseDuration, z.PausenDauerMin);
            Attr(xmlfileattr.Fortschreibung, z.Fortschreibung);
        }

        /// <summary>
        /// Alarm, Agendapunkte und Teilnehmer als Attr-Elemente
        /// </summary>
        private void WriteZeitEintragAttrs(ZeitEintrag z)
        {
            // No alarm, no Alarm element.
            if (z.Alarm != null)
            {
                _w.WriteStartElement(xmlfiletag.Attr);
                Attr(xmlfileattr.ID, "Alarm");
                Attr(xmlfileattr.Active, z.Alarm.IsActive);
                // Both time spans are stored as whole minutes. The cast cuts off the rest, so 90
                // seconds becomes 1.
                Attr(xmlfileattr.PreWarningTS, (int)z.Alarm.PreWarningTimeSpan.TotalMinutes);
                Attr(xmlfileattr.RepeatTS, (int)z.Alarm.RepeatTimeSpan.TotalMinutes);
                Attr(xmlfileattr.MusicFile, z.Alarm.MusicFile);
                // Only absolute alarms add the day, name and stop attributes.
                AlarmAbsolut alarm = z.Alarm as AlarmAbsolut;
                if (alarm != null)
                {
                    Attr(xmlfileattr.InDays, alarm.AlarmInTagen);
                    Attr(xmlfileattr.Days, alarm.AnzahlTageVorwarnung);
                    Attr(xmlfileattr.name, alarm.Name);
                    Attr(xmlfileattr.Stop, alarm.StopAtBegin);
                    Attr("StopEnd", alarm.StopAtEnd);
                }
                _w.WriteEndElement();
            }
            foreach (AgendaItem ai in z.AgendaItems)
            {
                _w.WriteStartElement(xmlfiletag.Attr);
                Attr(xmlfileattr.ID, "Agenda");
                Attr(xmlfileattr.name, ai.Name);
                // The duration is stored as DateTime.MinValue plus the duration and formatted with
                // DateFormat, so 1 h 30 min gives "0001-01-01T01:30:00.0000000" and 25 h moves
                // into the next day. A negative duration makes Add throw, since the result would
                // fall before MinValue.
                Attr("Time", DateTime.MinValue.Add(ai.Duration));
                _w.WriteEndElement();
            }
            WriteAttendees(z);
        }

        private void WriteAttendees(Eintrag e)
        {
            foreach (BaseAddressBookItem attendee in e.Attendees)
            {
                // Null attendees are skipped and leave no element.
                if (attendee != null)
                {
                    _w.WriteStartElement(xmlfiletag.Attr);
                    Attr(xmlfileattr.ID, "Teilnehmer");
                    Attr("TID", attendee.ID);
                    _w.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Feldwerte, Dokumente und Bilder eines Wartungsobjekts oder Protokolls als Item-Elemente
        /// </summary>
        private void WriteWartungsItems(IEnumerable<BaseField> fields, IEnumerable<WartungsFile> docs, IEnumerable<WartungsFile> images)
        {
            // Fields come first, then documents, then images. All three are Item elements told
            // apart by ItemType.
            WriteFields("Item", fields);
            WriteFiles("doc", docs);
            WriteFiles("img", images);
        }

        private void WriteFiles(string itemType, IEnumerable<WartungsFile> files)
        {
            foreach (WartungsFile file in files)
            {
                // Documents and images are Item elements with ItemType doc or img. Their own
                // fields are nested as Field children.
                _w.WriteStartElement("Item");
                Attr("ItemType", itemType);
                Attr("src", file.FileName);
                Attr("title", file.Title);
                Attr("ctid", file.ContentType);
                WriteFields("Field", file.Fields);
                _w.WriteEndElement();
            }
        }

        /// <summary>
        /// Als "Item" (mit ItemType field) direkt am Objekt, als "Field" an Dokumenten und Bildern
        /// </summary>
        private void WriteFields(string element, IEnumerable<BaseField> fields)
        {
            foreach (BaseField f in fields)
            {
                _w.WriteStartElement(element);
                // Only fields directly on the object or protocol get ItemType=field. Fields of
                // files, written as "Field", need no ItemType.
                if (element == "Item")
                {
                    Attr("ItemType", "field");
                }
                Attr("TypeId", f.BaseFieldType);
                Attr(xmlfileattr.name, f.Name);
                // Written with the invariant culture. The calculators read field values with
                // CurrentUICulture instead, so a stored "2.5" does not depend on the machine's
                // culture.
                Attr("Value", f.GetFieldValue(__culture));
                _w.WriteEndElement();
            }
        }

        /// <summary>
        /// Leaves the adresseintrag element open for the caller's further attributes and children.
        /// The caller has to close it.
        /// </summary>
        private void StartAdressEintrag(string type, VersionableBaseItem item)
        {
            _w.WriteStartElement(xmlfiletag.adresseintrag);
            Attr(xmlfileattr.AdressEintrag, type);
            WriteVersionable(item);
        }

        /// <summary>
        /// Verweise, Telefon, E-Mail, Web, freie Felder, Konten und Bilder von Personen und Organisationen
        /// </summary>
        private void WriteAddressBookAttrs(BaseAddressBookItem b)
        {
            foreach (Address a in b.Addresses)
            {
                StartAddressAttr("Adresse");
                // Only the address ID is written here. The full address is already in the same
                // list, written before the persons and organizations.
                Attr(xmlfileattr.ID, a.ID);
                _w.WriteEndElement();
            }
            WriteTelefone("Tel", b.Telephones);
            WriteTelefone("Fax", b.FaxNumbers);
            foreach (EmailAddress mail in b.Emails)
            {
                StartAddressAttr("Email");
                Attr(xmlfileattr.Value, mail.MailAddress);
                Attr(xmlfileattr.MailName, mail.MailName);
                Attr("UsePersonName", mail.PersonNameAsEmailName);
                _w.WriteEndElement();
            }
            foreach (Website web in b.Websites)
            {
                StartAddressAttr("Web");
                Attr(xmlfileattr.name, web.Name);
                Attr(xmlfileattr.Value, web.WebsiteAddress);
                _w.WriteEndElement();
            }
            foreach (NameValueField nvf in b.NameValueFields)
            {
                StartAddressAttr("FreiX");
                Attr(xmlfileattr.name, nvf.Name);
                Attr(xmlfileattr.Value, nvf.Value);
                _w.WriteEndElement();
            }
            foreach (BankAccount ba in b.BankAccounts)
            {
                StartAddressAttr("BankAccount");
                Attr(xmlfileattr.name, ba.Name);
                Attr(xmlfileattr.Value, ba.AccountNumber);
                Attr(xmlfileattr.iban, ba.Iban);
                // Under the ID attribute this holds the referenced bank, not the account's own ID.
                Attr(xmlfileattr.ID, ba.Bank);
                _w.WriteEndElement();
            }
            foreach (Bild img in b.Images)
            {
                StartAddressAttr("Img");
                // The image path is stored under "Scr" and has to be read under exactly that name.
                Attr("Scr", img.ImgPath);
                _w.WriteEndElement();
            }
        }

        private void WriteTelefone(string type, IEnumerable<Telefon> numbers)
        {
            foreach (Telefon tel in numbers)
            {
                StartAddressAttr(type);
                Attr(xmlfileattr.Value, tel.Number);
                // The usage is written as its integer value.
                Attr(xmlfileattr.Option, (int)tel.TelUsage);
                _w.WriteEndElement();
            }
        }

        private void StartAddressAttr(string type)
        {
            // Leaves the AddressAttr element open, so each caller adds its attributes and then
            // calls WriteEndElement.
            _w.WriteStartElement(xmlfiletag.AddressAttr);
            Attr(xmlfileattr.AddressAttrID, type);
        }

        private void WriteItemRef(IBaseItem item)
        {
            // A null item writes nothing, which keeps reference lists free of empty elements.
            if (item != null)
            {
                _w.WriteStartElement(xmlfiletag.item);
                Attr(xmlfileattr.ID, item.ID);
                _w.WriteEndElement();
            }
        }

        private void StartList(string listName)
        {
            // Opens a Liste element and leaves it open for the list's attributes and items. Each
            // list method balances it with its final WriteEndElement.
            _w.WriteStartElement(xmlfiletag.Liste);
            Attr(xmlfileattr.ListName, listName);
        }

        #endregion Teile mehrerer Listen

        #region Attribute

        /// <summary>
        /// null wird nicht geschrieben (der Reader liest dann null), ein leerer Text schon
        /// </summary>
        private void Attr(string name, string value)
        {
            // Every other overload ends here, so this null check is the only place where
            // attributes are left out.
            if (value != null) _w.WriteAttributeString(name, value);
        }

        /// <summary>
        /// Verweis auf ein anderes Element über seine ID; ohne Verweis kein Attribut
        /// </summary>
        private void Attr(string name, IBaseItem item)
        {
            // Stores only the referenced item's ID. A missing reference leaves the attribute out.
            if (item != null) Attr(name, item.ID);
        }

        private void Attr(string name, bool value)
        {
            // bool.ToString gives "True" or "False".
            Attr(name, value.ToString(__culture));
        }

        private void Attr(string name, int value)
        {
            // Invariant integer text without group separators, such as "-5" or "1000".
            Attr(name, value.ToString(__culture));
        }

        private void Attr(string name, double value)
        {
            // "R" writes a text that parses back to the same double, such as 0.1 as "0.1", always
            // with "." as the separator.
            Attr(name, value.ToString("R", __culture));
        }

        private void Attr(string name, DateTime value)
        {
            // The format has no offset and no K specifier, so DateTimeKind is not stored. A UTC
            // value and a local value with the same clock time give the same text.
            Attr(name, value.ToString(DateFormat, __culture));
        }

        /// <summary>
        /// "r,g,b", ohne Alpha, wie StringToColor im Reader es liest
        /// </summary>
        private void Attr(string name, Color value)
        {
            // Alpha is dropped, so pure red becomes "255,0,0", and a semi-transparent color is
            // written as if it were opaque.
            Attr(name, string.Format(__culture, "{0},{1},{2}", value.R, value.G, value.B));
        }

        #endregion Attribute
    }
}
