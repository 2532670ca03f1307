using System;
using System.Linq;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// OutlookSync against the stand-in of Outlook (#9).
    /// </summary>
    public class OutlookSyncTests : IDisposable
    {
        public OutlookSyncTests()
        {
            Outlook.OutlookStore.Reset();
            DataContainer.Instance.ClearDataLists(false, false);
        }

        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(false, false);
            Outlook.OutlookStore.Reset();
        }

        private static OutlookSyncData Import()
        {
            return new OutlookSyncData
            {
                ImportTermine = true, ImportAllTermine = true, ImportAllDayTermine = true,
                ImportAufgaben = true, ImportAllAufgaben = true
            };
        }

        private static object[][] Termine()
        {
            return DataContainer.Instance.Termine.OrderBy(t => t.Start)
                .Select(t => new object[] { t.Name, t.Start, t.Ende }).ToArray();
        }

        [Fact]
        public void ExportedAppointmentsSeriesAndTaskComeBackIntoAnEmptyContainer()
        {
            DateTime montag = new DateTime(2024, 3, 4, 9, 30, 0);
            DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = montag.AddDays(1).AddHours(5), Ende = montag.AddDays(1).AddHours(6) });
            // die Serie, wie ZeitEintragsDialog sie anlegt: wöchentlich an vier Montagen
            Fortschreibung f = new Fortschreibung { Art = FortschreibungsArt.Weekly };
            f.Start = montag.Date;
            f.Ende = new DateTime(2024, 3, 25);
            FortData.CreateFortschreibung(new Termin { Name = "Teamrunde", Start = montag, Ende = montag.AddHours(1), Fortschreibung = f }, true, null);
            DataContainer.Instance.Aufgaben.Add(new Aufgabe { Name = "Bericht", Start = montag, Ende = montag.AddDays(4) });
            object[][] erwartet = Termine();
            Assert.Equal(5, erwartet.Length);

            OutlookSyncData export = new OutlookSyncData
            {
                ExportTermine = true, ExportAllTermine = true, ExportAllDayTermine = true,
                ExportAufgaben = true, ExportAllAufgaben = true
            };
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(export));

            DataContainer.Instance.ClearDataLists(false, false);
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(Import()));

            Assert.Equal(erwartet, Termine());
            Aufgabe bericht = DataContainer.Instance.Aufgaben.Single();
            Assert.Equal(new object[] { "Bericht", montag, montag.AddDays(4) }, new object[] { bericht.Name, bericht.Start, bericht.Ende });
        }

        [Fact]
        public void AppointmentWithoutEndIsSkippedWithItsError()
        {
            var termin = (Outlook.AppointmentItem)new Outlook.ApplicationClass().CreateItem(Outlook.OlItemType.olAppointmentItem);
            termin.Subject = "Offen";
            termin.Start = new DateTime(2024, 5, 6, 10, 0, 0);
            // End bleibt Outlooks "kein Datum" (4501-01-01)
            termin.Save();

            Assert.Equal(CalendarSyncResultState.OUTLOOK_APPOINTMENT_NO_START_OR_END_DATE_ERROR, new OutlookSync().DoSynchronisation(Import()));
            Assert.Empty(DataContainer.Instance.Termine);
        }
    }
}
