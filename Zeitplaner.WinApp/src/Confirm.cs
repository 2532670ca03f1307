/*
 * Reads the integer ConfirmActions setting as a bit mask and exposes one flag per deletable item
 * kind, each true only when its bit is set.
 */
using System.Runtime.CompilerServices;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// No value is cached: every property reads the setting afresh on each access, so a changed
    /// setting is seen at the next read.
    /// </summary>
    public static class Confirm
    {
        /// <summary>
        /// Each property masks one power-of-two bit; e.g. ConfirmActions 5 (binary 101) makes
        /// DeleteFarbe and DeleteLink true but DeleteKategorie false.
        /// </summary>
        public static bool DeleteFarbe => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 1) == 1;
        public static bool DeleteKategorie => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 2) == 2;
        public static bool DeleteLink => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 4) == 4;
        public static bool DeleteMusicFile => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 8) == 8;
        public static bool DeleteTermin => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 16) == 16;
        public static bool DeleteAufgabe => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 32) == 32;
        public static bool DeleteAktion => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 64) == 64;
        public static bool DeleteNotiz => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 128) == 128;
        public static bool DeleteTodo => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 256) == 256;
        public static bool DeleteAddress => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 512) == 512;
        public static bool DeleteAddressItem => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 1024) == 1024;
        public static bool DeleteFeiertag => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 2048) == 2048;
        public static bool DeleteSpecialday => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 4096) == 4096;
        public static bool DeleteFerien => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 8192) == 8192;
        /// <summary>
        /// This is the highest bit tested (bit 14), so a mask of 32767 turns all fifteen flags on,
        /// 0 turns them all off, and higher bits are ignored.
        /// </summary>
        public static bool DeleteAnniversary => (Zeitplaner.WinApp.Properties.Settings.Default.ConfirmActions & 16384) == 16384;
    }
}
