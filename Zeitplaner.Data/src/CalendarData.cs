/*
 * Keeps the holiday, special-day, school-holiday, name-day and location-profile lists in
 * DataContainer in step with one file each under the application folder. ReadAllCalendarData loads
 * every file, creates default holiday and special-day files when they are missing, and subscribes
 * to two events per list. A FileChanged event from a reader reloads that list and raises the list
 * event while the save handler is unsubscribed, so a reload never writes the file back. A
 * DataListChanged event saves the list while the reader stops watching, so that write does not
 * trigger a reload. ReadAllCalendarData has to run before any of this works.
 */
using log4net;
using System;
using System.IO;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.SunMoonCalc;

namespace Zeitplaner.Data
{
    /// <summary>
    /// The readers and the application path are static, so there is a single set of them for the
    /// whole process.
    /// </summary>
    public static class CalendarData
    {
        /// <summary>
        /// The holiday reader and the special-day reader are the same reader type, told apart by
        /// the item type passed to their constructors.
        /// </summary>
        private static FeiertagsFileReader feiertageReader;
        private static FeiertagsFileReader sdReader;
        private static FerienFileReader ferienReader;
        private static NamenstagsFileReader namensReader;
        private static LocationProfileReader locationReader;
        private static readonly ILog __logger = LogManager.GetLogger(typeof(CalendarData));
        /// <summary>
        /// Kept so the save handlers can rebuild each file path after the initial read.
        /// </summary>
        private static string _appPath = "";

        /// <summary>
        /// Every reader reads before its FileChanged handler is attached, so the first load never
        /// runs a reload handler. A second call would create new readers and add each DataContainer
        /// save handler again, so one list change would then save more than once.
        /// </summary>
        public static void ReadAllCalendarData(string appPath)
        {
            __logger.DebugFormat("Read all calendar data for path {0}", appPath);
            _appPath = appPath;
            feiertageReader = new FeiertagsFileReader(typeof(Zeitplaner.Business.Feiertag), Path.Combine(appPath, FileNames.Feiertage));
            feiertageReader.Read();
            // Runs after Read, so the check is on the file name the reader itself resolved. Only
            // holidays and special days get default data when their file is missing.
            if (!File.Exists(feiertageReader.FileName))
                DefaultData.CreateDefaultHolidays();
            // Changes to the file on disk from now on send the reader to
            // feiertageReader_FileChanged, which reloads the list.
            feiertageReader.FileChanged += new EventHandler(feiertageReader_FileChanged);
            sdReader = new FeiertagsFileReader(typeof(Zeitplaner.Business.SpecialDay), Path.Combine(appPath, FileNames.SpecialDays));
            sdReader.Read();
            if (!File.Exists(sdReader.FileName))
                DefaultData.CreateDefaultSpecialDays();
            sdReader.FileChanged += new EventHandler(sdReader_FileChanged);
            // The school-holiday, name-day and location readers get no default data when their
            // file is missing.
            ferienReader = new FerienFileReader(Path.Combine(appPath, FileNames.Ferien));
            ferienReader.Read();
            ferienReader.FileChanged += new EventHandler(ferienReader_FileChanged);
            namensReader = new NamenstagsFileReader(Path.Combine(appPath, FileNames.Namenstage));
            namensReader.Read();
            namensReader.FileChanged += new EventHandler(namensReader_FileChanged);
            locationReader = new LocationProfileReader(Path.Combine(appPath, FileNames.LocationProfiles));
            locationReader.Read();
            locationReader.FileChanged += new EventHandler(locationReader_FileChanged);

            // These subscriptions turn every later list change into a save of the matching file.
            DataContainer.Instance.Feiertage.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(Feiertage_FeiertagsListeChanged);
            DataContainer.Instance.SpecialDays.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(SpecialDays_FeiertagsListeChanged);
            DataContainer.Instance.Ferientermine.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Ferientermin>>(Ferientermine_FerienterminListeChanged);
            DataContainer.Instance.Namenstage.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Adressen.Namenstag>>(Namenstage_NamenstagsListeChanged);
            DataContainer.Instance.LocationProfiles.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.SunMoonCalc.LocationProfile>>(LocationProfiles_LocationProfileListChanged);
        }

        /// <summary>
        /// The order matters: unsubscribe the save handler, reload, notify, then subscribe again.
        /// Without removing it first, the notify would call
        /// LocationProfiles_LocationProfileListChanged and write the list just read back to the
        /// same file.
        /// </summary>
        private static void locationReader_FileChanged(object sender, EventArgs e)
        {
            // A newly created delegate for the same static method compares equal to the subscribed
            // one, so this removes the earlier subscription.
            DataContainer.Instance.LocationProfiles.DataListChanged -= new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.SunMoonCalc.LocationProfile>>(LocationProfiles_LocationProfileListChanged);
            locationReader.Read();
            // Passing null tells listeners that the whole list changed, not one item.
            DataContainer.Instance.LocationProfiles.NotifyDataListChanged(null);
            DataContainer.Instance.LocationProfiles.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.SunMoonCalc.LocationProfile>>(LocationProfiles_LocationProfileListChanged);
        }

        /// <summary>
        /// Same unsubscribe, reload, notify, resubscribe order as the location handler, for name
        /// days.
        /// </summary>
        private static void namensReader_FileChanged(object sender, EventArgs e)
        {
            DataContainer.Instance.Namenstage.DataListChanged -= new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Adressen.Namenstag>>(Namenstage_NamenstagsListeChanged);
            namensReader.Read();
            DataContainer.Instance.Namenstage.NotifyDataListChanged(null);
            DataContainer.Instance.Namenstage.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Adressen.Namenstag>>(Namenstage_NamenstagsListeChanged);
        }

        /// <summary>
        /// Same order for school holidays.
        /// </summary>
        private static void ferienReader_FileChanged(object sender, EventArgs e)
        {
            DataContainer.Instance.Ferientermine.DataListChanged -= new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Ferientermin>>(Ferientermine_FerienterminListeChanged);
            ferienReader.Read();
            DataContainer.Instance.Ferientermine.NotifyDataListChanged(null);
            DataContainer.Instance.Ferientermine.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Ferientermin>>(Ferientermine_FerienterminListeChanged);
        }

        /// <summary>
        /// Same order for special days.
        /// </summary>
        private static void sdReader_FileChanged(object sender, EventArgs e)
        {
            DataContainer.Instance.SpecialDays.DataListChanged -= new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(SpecialDays_FeiertagsListeChanged);
            sdReader.Read();
            DataContainer.Instance.SpecialDays.NotifyDataListChanged(null);
            DataContainer.Instance.SpecialDays.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(SpecialDays_FeiertagsListeChanged);
        }

        /// <summary>
        /// Same order for holidays.
        /// </summary>
        private static void feiertageReader_FileChanged(object sender, EventArgs e)
        {
            DataContainer.Instance.Feiertage.DataListChanged -= new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(Feiertage_FeiertagsListeChanged);
            feiertageReader.Read();
            DataContainer.Instance.Feiertage.NotifyDataListChanged(null);
            DataContainer.Instance.Feiertage.DataListChanged += new EventHandler<Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag>>(Feiertage_FeiertagsListeChanged);
        }

        /// <summary>
        /// Watching is stopped around the save so writing the file does not raise FileChanged and
        /// reload the list that was just saved.
        /// </summary>
        private static void LocationProfiles_LocationProfileListChanged(object sender, Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.SunMoonCalc.LocationProfile> e)
        {
            locationReader.StopWatching();
            // Only UnauthorizedAccessException is caught; it is logged and watching still resumes,
            // while the list in memory keeps the change that was not written.
            try
            {
                (new LocationProfileSaver(Path.Combine(_appPath, FileNames.LocationProfiles))).Save();
            }
            catch(UnauthorizedAccessException ex)
            {
                __logger.Error("Error saving location profiles", ex);
            }
            locationReader.StartWatching();
        }

        /// <summary>
        /// Saves school holidays with the same stop-save-resume order as the location handler.
        /// </summary>
        private static void Ferientermine_FerienterminListeChanged(object sender, Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Ferientermin> e)
        {
            ferienReader.StopWatching();
            try
            {
                (new FerienFileSaver(Path.Combine(_appPath, FileNames.Ferien))).Save();
            }
            catch (UnauthorizedAccessException ex)
            {
                __logger.Error("Error saving location profiles", ex);
            }
            ferienReader.StartWatching();
        }

        /// <summary>
        /// Special days are saved with FeiertagsFileSaver given the SpecialDay type, matching how
        /// sdReader was built.
        /// </summary>
        private static void SpecialDays_FeiertagsListeChanged(object sender, Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag> e)
        {
            sdReader.StopWatching();
            try
            {
                (new FeiertagsFileSaver(typeof(Zeitplaner.Business.SpecialDay), Path.Combine(_appPath, FileNames.SpecialDays))).Save();
            }
            catch (UnauthorizedAccessException ex)
            {
                __logger.Error("Error saving location profiles", ex);
            }
            sdReader.StartWatching();
        }

        /// <summary>
        /// Holidays use the same saver class with the Feiertag type and the holiday file.
        /// </summary>
        private static void Feiertage_FeiertagsListeChanged(object sender, Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Feiertag> e)
        {
            feiertageReader.StopWatching();
            try
            {
                (new FeiertagsFileSaver(typeof(Zeitplaner.Business.Feiertag), Path.Combine(_appPath, FileNames.Feiertage))).Save();
            }
            catch (UnauthorizedAccessException ex)
            {
                __logger.Error("Error saving location profiles", ex);
            }
            feiertageReader.StartWatching();
        }

        /// <summary>
        /// Saves name days with the same stop-save-resume order.
        /// </summary>
        private static void Namenstage_NamenstagsListeChanged(object sender, Zeitplaner.Business.BaseItemEventArgs<Zeitplaner.Business.Adressen.Namenstag> e)
        {
            namensReader.StopWatching();
            try
            {
                (new NamenstagsFileSaver(Path.Combine(_appPath, FileNames.Namenstage))).Save();
            }
            catch (UnauthorizedAccessException ex)
            {
                __logger.Error("Error saving location profiles", ex);
            }
            namensReader.StartWatching();
        }
    }
}
