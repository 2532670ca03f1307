/*
 * Answers whether calendar items, address data and maintenance types are still referenced anywhere
 * in the data held by DataContainer.Instance. It also finds the earliest and latest dates on which
 * a colour, category or link is used. The class holds no state of its own, so each method re-scans
 * the shared collections on every call. It sees whatever those collections hold at that moment.
 * Boolean checks stop at the first match. The content-type, working-type, document-type and
 * field-type checks all end in one private scan of field settings, keyed by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Each method is a linear scan over one or more collections, so cost grows with the number of
    /// stored items.
    /// </summary>
    public static class DataUsage
    {
        public static bool IsFarbeUsed(Farbe farbe)
        {
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Farbe == farbe)
                    return true;
            }
            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Farbe == farbe)
                    return true;
            }
            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Farbe == farbe)
                    return true;
            }
            foreach (Notiz t in DataContainer.Instance.Notizen)
            {
                if (t.Farbe == farbe)
                    return true;
            }
            foreach (ToDo t in DataContainer.Instance.ToDos)
            {
                if (t.Farbe == farbe)
                    return true;
            }

            // Unlike the item collections, days can carry several colours, so membership is tested
            // with Contains on each day's Farben list.
            foreach (int i in DataContainer.Instance.Tage.Keys)
            {
                if (DataContainer.Instance.Tage[i].Farben.Contains(farbe))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same five item collections as the colour check, but without the per-day lists, because
        /// days are only scanned for colours here.
        /// </summary>
        public static bool IsKategorieUsed(Kategorie category)
        {
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Kategorie == category)
                    return true;
            }
            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Kategorie == category)
                    return true;
            }
            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Kategorie == category)
                    return true;
            }
            foreach (Notiz t in DataContainer.Instance.Notizen)
            {
                if (t.Kategorie == category)
                    return true;
            }
            foreach (ToDo t in DataContainer.Instance.ToDos)
            {
                if (t.Kategorie == category)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors the category check for the Link property across the same five item collections.
        /// </summary>
        public static bool IsLinkUsed(Link link)
        {
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Link == link)
                    return true;
            }
            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Link == link)
                    return true;
            }
            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Link == link)
                    return true;
            }
            foreach (Notiz t in DataContainer.Instance.Notizen)
            {
                if (t.Link == link)
                    return true;
            }
            foreach (ToDo t in DataContainer.Instance.ToDos)
            {
                if (t.Link == link)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An address-book item counts as used when it appears in the Attendees list of any item in
        /// the five calendar collections. It also counts when it appears in the Items list of any
        /// anniversary.
        /// </summary>
        public static bool IsAddressBookItemUsed(BaseAddressBookItem p)
        {
            

            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Attendees.Contains(p))
                    return true;
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Attendees.Contains(p))
                    return true;
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Attendees.Contains(p))
                    return true;
            }

            foreach (Notiz t in DataContainer.Instance.Notizen)
            {
                if (t.Attendees.Contains(p))
                    return true;
            }

            foreach (ToDo t in DataContainer.Instance.ToDos)
            {
                if (t.Attendees.Contains(p))
                    return true;
            }

            // Anniversaries are checked last, after all attendee lists, so a match here is found
            // only when no calendar item references the entry.
            foreach (Anniversary a in DataContainer.Instance.Anniversaries)
            {
                if (a.Items.Contains(p))
                    return true;
            }

            return false;            
        }

        public static bool IsAdressUsed(Address adr)
        {
            foreach (Person p in DataContainer.Instance.Persons)
            {
                if (p.Addresses.Contains(adr))
                    return true;
            }

            foreach (Organization p in DataContainer.Instance.Organizations)
            {
                if (p.Addresses.Contains(adr))
                    return true;
            }

            // For calendar items the address is a single property, so it is compared with ==
            // instead of a membership test.
            foreach (Termin p in DataContainer.Instance.Termine)
            {
                if (p.Address == adr)
                    return true;
            }

            foreach (Aufgabe p in DataContainer.Instance.Aufgaben)
            {
                if (p.Address == adr)
                    return true;
            }

            foreach (Notiz p in DataContainer.Instance.Notizen)
            {
                if (p.Address == adr)
                    return true;
            }

            foreach (ToDo p in DataContainer.Instance.ToDos)
            {
                if (p.Address == adr)
                    return true;
            }

            return false;

           
        }

        /// <summary>
        /// Only alarms are inspected, and only on Termine, Aufgaben and Aktionen.
        /// </summary>
        public static bool IsMusicFileUsed(MusicFile f)
        {
            // A null file is reported as unused, which also keeps the later f.ID reads from
            // failing.
            if (f == null)
                return false;

            foreach (Termin p in DataContainer.Instance.Termine)
            {
                // Matching is by ID, not by the == used elsewhere, so a different MusicFile
                // instance with the same ID still counts as used. The null checks skip items
                // without an alarm or with an alarm that has no music file.
                if (p.Alarm != null && p.Alarm.MusicFile != null && p.Alarm.MusicFile.ID == f.ID)
                    return true;
            }

            foreach (Aufgabe p in DataContainer.Instance.Aufgaben)
            {
                if (p.Alarm != null && p.Alarm.MusicFile != null && p.Alarm.MusicFile.ID == f.ID)
                    return true;
            }

            foreach (Aktion p in DataContainer.Instance.Aktionen)
            {
                if (p.Alarm != null && p.Alarm.MusicFile != null && p.Alarm.MusicFile.ID == f.ID)
                    return true;
            }

            return false;

        }

        /// <summary>
        /// A content type is used if any maintenance object has it as its ContentType, or if any
        /// field setting in any type definition contains its ID.
        /// </summary>
        public static bool IsContentTypeUsed(ContentType ct)
        {
            if (ct == null)
                return false;

            foreach (WartungsObject wo in DataContainer.Instance.WartungsObjekte)
            {
                if (wo.ContentType == ct)
                {
                    return true;
                }
            }

            // Falls through to the shared field-settings scan only after no maintenance object
            // referenced the type.
            return IsUsedInFieldType(ct.ID);

            

        }

        /// <summary>
        /// Checks protocols first, then maintenance appointments and tasks, then field settings.
        /// </summary>
        public static bool IsWorkingTypeUsed(ContentType ct)
        {
            if (ct == null)
                return false;

            foreach (WartungsProtokoll wo in DataContainer.Instance.Protokolle)
            {
                if (wo.ContentType == ct)
                {
                    return true;
                }
            }

            // Termine holds general appointments, so the as cast filters to WartungsTermin
            // entries. Other Termin instances yield null and are skipped.
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                WartungsTermin t2 = t as WartungsTermin;
                if (t2 != null && t2.WorkingType == ct)
                {
                    return true;
                }

            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                WartungsAufgabe t2 = t as WartungsAufgabe;
                if (t2 != null && t2.WorkingType == ct)
                {
                    return true;
                }

            }

            return IsUsedInFieldType(ct.ID);
        }

        /// <summary>
        /// A document type is used when any image or document attached to any maintenance object
        /// has it, or when field settings reference its ID.
        /// </summary>
        public static bool IsDocumentTypeUsed(ContentType ct)
        {
            if (ct == null)
                return false;

            // Both the Bilder and Dokumente lists of each object are searched before moving to the
            // next object.
            foreach (WartungsObject wo in DataContainer.Instance.WartungsObjekte)
            {
                foreach (WartungsImage wi in wo.Bilder)
                {
                    if (wi.ContentType == ct)
                    {
                        return true;
                    }
                }

                foreach (WartungsDocument wd in wo.Dokumente)
                {
                    if (wd.ContentType == ct)
                    {
                        return true;
                    }
                }
            }

            return IsUsedInFieldType(ct.ID);          

            
        }

        /// <summary>
        /// Only direct children are detected: an object counts when its ParentObject ID equals wo's
        /// ID, and deeper descendants are not followed.
        /// </summary>
        public static bool WartungsObjectHasAnyChilds(WartungsObject wo)
        {
            if (wo == null)
                return false;

            foreach (WartungsObject w in DataContainer.Instance.WartungsObjekte)
            {
                // Comparing IDs rather than instances means a copy of the parent with the same ID
                // is still recognised.
                if (w.ParentObject != null && w.ParentObject.ID == wo.ID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Lazy iterator: nothing, including the null check, runs until the caller enumerates the
        /// result. It yields one two-line description for each field whose settings contain ft's
        /// ID. Fields are grouped as object types, then working types, then document types.
        /// </summary>
        public static IEnumerable<string> GetOtherFieldNamesUsingField(BaseFieldType ft)
        {
            // A null field type yields exactly one empty string rather than an empty sequence, so
            // callers see one element.
            if (ft == null)
            {
                yield return string.Empty;
                yield break;
            }

            // The same ID string is matched against field settings of all three type lists, so it
            // can refer to a field type or a content type.
            string fieldTypeIdOrCtId = ft.ID;

            foreach (ContentType ct in DataContainer.Instance.ContentTypes)
            {
                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    // A match produces text such as a dash, the type label and name, a newline,
                    // four spaces and the field name. The same field can appear once per type list
                    // it belongs to.
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        yield return "- Objekttyp: " + ct.Name + "\n    Feld: " + ft2.Name;
                    }
                }

            }

            foreach (ContentType ct in DataContainer.Instance.WorkingTypes)
            {

                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        yield return "- Arbeitstyp: " + ct.Name + "\n    Feld: " + ft2.Name;
                    }
                }
            }

            foreach (ContentType ct in DataContainer.Instance.DocumentTypes)
            {
                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        yield return "- Dokumenttyp: " + ct.Name + "\n    Feld: " + ft2.Name;
                    }
                }
            }
            
        }

        

       

        /// <summary>
        /// A null field type is unused. Otherwise the answer comes entirely from the shared
        /// field-settings scan.
        /// </summary>
        public static bool IsFieldTypeUsed(BaseFieldType ft)
        {
            if (ft == null)
                return false;

            return IsUsedInFieldType(ft.ID);
        }
        
        /// <summary>
        /// Walks ContentTypes, WorkingTypes and DocumentTypes in that order. It asks each field
        /// definition's GetFieldSettings result whether it contains the given ID, and returns true
        /// on the first hit.
        /// </summary>
        private static bool IsUsedInFieldType(string fieldTypeIdOrCtId)
        {
            

            // Null or empty IDs are reported as unused before any scan, so a blank ID never
            // matches settings.
            if (string.IsNullOrEmpty (fieldTypeIdOrCtId))
                return false;
            

            // GetFieldSettings is called afresh for every field on every scan. Its cost therefore
            // multiplies with the number of types and fields.
            foreach (ContentType ct in DataContainer.Instance.ContentTypes)
            {
                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        return true;
                    }
                }
                
            }

            foreach (ContentType ct in DataContainer.Instance.WorkingTypes)
            {

                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        return true;
                    }
                }
            }

            foreach (ContentType ct in DataContainer.Instance.DocumentTypes)
            {
                foreach (BaseFieldType ft2 in ct.FieldDefinitions)
                {
                    if (ft2.GetFieldSettings().Contains(fieldTypeIdOrCtId))
                    {
                        return true;
                    }
                }
            }

            return false;

        }


        /// <summary>
        /// Returns the earliest start date, time of day dropped, among Termine, Aufgaben and
        /// Aktionen with this colour and days marked with it. If none match, DateTime.MaxValue is
        /// returned unchanged.
        /// </summary>
        public static DateTime FarbUsageStartDate(Farbe f)
        {
            // Starting from MaxValue lets the first match always win the strictly-less-than test.
            // With a Termin starting on day D and a marked day two days earlier, the result ends
            // as D minus two.
            DateTime result = DateTime.MaxValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Farbe != null && t.Farbe == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                // Aufgaben with an open start are skipped, so their Start value never sets the
                // minimum. Termine and Aktionen have no such check.
                if (t.Farbe != null && t.Farbe == f && t.Start.Date < result.Date && !t.HasOpenStart)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Farbe != null && t.Farbe == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }

            // Colour days are included here, as they are in the end-date method. The category and
            // link date methods omit them.
            foreach (int i in DataContainer.Instance.Tage.Keys)
            {
                KalenderTag tag = DataContainer.Instance.Tage[i];
                if (tag.Farben.Contains(f) && tag.Datum.Date < result.Date)
                    result = tag.Datum.Date;
            }

            // The result is either MaxValue or a date at midnight, because every stored value
            // comes from .Date.
            return result;
        }

        /// <summary>
        /// Earliest start date among Termine, Aufgaben with a fixed start and Aktionen with this
        /// category. Returns DateTime.MaxValue when nothing matches, including when f is null,
        /// because the null guard excludes unset categories.
        /// </summary>
        public static DateTime KategorieUsageStartDate(Kategorie f)
        {
            DateTime result = DateTime.MaxValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Start.Date < result.Date && !t.HasOpenStart)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }
            return result;
        }

        /// <summary>
        /// Same shape as the category version for links. The result is DateTime.MaxValue when no
        /// item uses the link.
        /// </summary>
        public static DateTime LinkUsageStartDate(Link f)
        {
            DateTime result = DateTime.MaxValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Link != null && t.Link == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Link != null && t.Link == f && t.Start.Date < result.Date && !t.HasOpenStart)
                {
                    result = t.Start.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Link != null && t.Link == f && t.Start.Date < result.Date)
                {
                    result = t.Start.Date;
                }
            }
            return result;
        }

        /// <summary>
        /// Latest end date, as a date without time, among matching items and marked days. Returns
        /// DateTime.MinValue when there is no match.
        /// </summary>
        public static DateTime FarbUsageEndDate(Farbe f)
        {
            // Starting from MinValue guarantees the first match replaces it. For example, ends on
            // days D and D plus five produce D plus five.
            DateTime result = DateTime.MinValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Farbe != null && t.Farbe == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                // Aufgaben with an open end are excluded, so their Ende value cannot push the
                // result later.
                if (t.Farbe != null && t.Farbe == f && t.Ende.Date > result.Date && !t.HasOpenEnd)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Farbe != null && t.Farbe == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (int i in DataContainer.Instance.Tage.Keys)
            {
                KalenderTag tag = DataContainer.Instance.Tage[i];
                if (tag.Farben.Contains(f) && tag.Datum.Date > result.Date)
                    result = tag.Datum.Date;
            }

            return result;
        }

        /// <summary>
        /// Latest end date for a category over Termine, Aufgaben with a fixed end and Aktionen.
        /// Returns DateTime.MinValue if none match.
        /// </summary>
        public static DateTime KategorieUsageEndDate(Kategorie f)
        {
            DateTime result = DateTime.MinValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Ende.Date > result.Date && !t.HasOpenEnd)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Kategorie != null && t.Kategorie == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }
            return result;
        }

        /// <summary>
        /// Latest end date for a link over the same three collections. Returns DateTime.MinValue if
        /// none match.
        /// </summary>
        public static DateTime LinkUsageEndDate(Link f)
        {
            DateTime result = DateTime.MinValue;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                if (t.Link != null && t.Link == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aufgabe t in DataContainer.Instance.Aufgaben)
            {
                if (t.Link != null && t.Link == f && t.Ende.Date > result.Date && !t.HasOpenEnd)
                {
                    result = t.Ende.Date;
                }
            }

            foreach (Aktion t in DataContainer.Instance.Aktionen)
            {
                if (t.Link != null && t.Link == f && t.Ende.Date > result.Date)
                {
                    result = t.Ende.Date;
                }
            }
            return result;
        }


        /// <summary>
        /// Returns true only when the ID equals one of six fixed strings, using exact,
        /// case-sensitive string equality. Any other ID, including one differing only in letter
        /// case, returns false.
        /// </summary>
        public static bool IsUndeleteableSpecialDay(Feiertag sd)
        {
            if (sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc010" ||
                sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc011" ||
                sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc021" ||
                sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc022" ||
                sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc023" ||
                sd.ID == "b984077a-22c1-4d25-9706-27f3b6ccc024")
                return true;
            else
                return false;
        }

        /// <summary>
        /// A holiday can be deleted only when no other holiday and no special day refers to it
        /// through BezugsFeiertag. Matching is by ID.
        /// </summary>
        public static bool CanDeleteFeiertag(Feiertag feiertag)
        {
            foreach (Feiertag f2 in DataContainer.Instance.Feiertage)
                if (f2.BezugsFeiertag != null && f2.BezugsFeiertag.ID == feiertag.ID) return false;

            foreach (SpecialDay f2 in DataContainer.Instance.SpecialDays)
                if (f2.BezugsFeiertag != null && f2.BezugsFeiertag.ID == feiertag.ID) return false;

            return true;
        }

        /// <summary>
        /// Asks farbe whether each stored colour is one of its sub-items. The list includes farbe
        /// itself, so how HasSubItem treats self decides that case.
        /// </summary>
        public static bool FarbeHasSubItems(Farbe farbe)
        {
            foreach (Farbe k2 in DataContainer.Instance.Farben)
            {
                if (farbe.HasSubItem(k2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test over the stored categories, delegating the relationship to
        /// Kategorie.HasSubItem.
        /// </summary>
        public static bool KategorieHasSubItems(Kategorie kategorie)
        {
            foreach (Kategorie k2 in DataContainer.Instance.Kategorien)
            {
                if (kategorie.HasSubItem(k2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test over the stored links, delegating to Link.HasSubItem and stopping at the first
        /// true.
        /// </summary>
        public static bool LinkHasSubItems(Link link)
        {
            foreach (Link k2 in DataContainer.Instance.Links)
            {
                if (link.HasSubItem(k2))
                    return true;
            }
            return false;
        }
    }
}
