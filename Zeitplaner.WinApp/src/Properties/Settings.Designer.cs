namespace Zeitplaner.WinApp.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32767")]
        public int ConfirmActions {
            get {
                return ((int)(this["ConfirmActions"]));
            }
            set {
                this["ConfirmActions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127")]
        public int DayNowBlink {
            get {
                return ((int)(this["DayNowBlink"]));
            }
            set {
                this["DayNowBlink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BmpSize {
            get {
                return ((int)(this["BmpSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color KeineFarbe {
            get {
                return ((global::System.Drawing.Color)(this["KeineFarbe"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLFirstColor"]));
            }
            set {
                this["DLFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLAltColor"]));
            }
            set {
                this["DLAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 128, 0")]
        public global::System.Drawing.Color FeierFarbe1 {
            get {
                return ((global::System.Drawing.Color)(this["FeierFarbe1"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("134, 134, 134")]
        public global::System.Drawing.Color FeierFarbe2 {
            get {
                return ((global::System.Drawing.Color)(this["FeierFarbe2"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 192")]
        public global::System.Drawing.Color SearchColor {
            get {
                return ((global::System.Drawing.Color)(this["SearchColor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int KalDayOrder {
            get {
                return ((int)(this["KalDayOrder"]));
            }
            set {
                this["KalDayOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KalShowDayNumbers {
            get {
                return ((bool)(this["KalShowDayNumbers"]));
            }
            set {
                this["KalShowDayNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KalShowWeekdayText {
            get {
                return ((bool)(this["KalShowWeekdayText"]));
            }
            set {
                this["KalShowWeekdayText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int KalFontSizeDayNumber {
            get {
                return ((int)(this["KalFontSizeDayNumber"]));
            }
            set {
                this["KalFontSizeDayNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int KalFontSizeWeekday {
            get {
                return ((int)(this["KalFontSizeWeekday"]));
            }
            set {
                this["KalFontSizeWeekday"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("216, 213, 252")]
        public global::System.Drawing.Color KalBackColor {
            get {
                return ((global::System.Drawing.Color)(this["KalBackColor"]));
            }
            set {
                this["KalBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("224, 224, 224")]
        public global::System.Drawing.Color KalBackColorWeekend {
            get {
                return ((global::System.Drawing.Color)(this["KalBackColorWeekend"]));
            }
            set {
                this["KalBackColorWeekend"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("215, 215, 215")]
        public global::System.Drawing.Color KalBackColorMonthNames {
            get {
                return ((global::System.Drawing.Color)(this["KalBackColorMonthNames"]));
            }
            set {
                this["KalBackColorMonthNames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("215, 215, 215")]
        public global::System.Drawing.Color KalBackColorWeekdays {
            get {
                return ((global::System.Drawing.Color)(this["KalBackColorWeekdays"]));
            }
            set {
                this["KalBackColorWeekdays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KalShowKw {
            get {
                return ((bool)(this["KalShowKw"]));
            }
            set {
                this["KalShowKw"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int KalKwFontSize {
            get {
                return ((int)(this["KalKwFontSize"]));
            }
            set {
                this["KalKwFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int KalKwWeekday {
            get {
                return ((int)(this["KalKwWeekday"]));
            }
            set {
                this["KalKwWeekday"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KalKwOnBorder {
            get {
                return ((bool)(this["KalKwOnBorder"]));
            }
            set {
                this["KalKwOnBorder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KalDayNowBlink {
            get {
                return ((bool)(this["KalDayNowBlink"]));
            }
            set {
                this["KalDayNowBlink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35")]
        public int KalDayNowBlinkSpeed {
            get {
                return ((int)(this["KalDayNowBlinkSpeed"]));
            }
            set {
                this["KalDayNowBlinkSpeed"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color YearComingDateColor {
            get {
                return ((global::System.Drawing.Color)(this["YearComingDateColor"]));
            }
            set {
                this["YearComingDateColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color YearPastDateColor {
            get {
                return ((global::System.Drawing.Color)(this["YearPastDateColor"]));
            }
            set {
                this["YearPastDateColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowPastUndoneDatesAsComingDates {
            get {
                return ((bool)(this["YearShowPastUndoneDatesAsComingDates"]));
            }
            set {
                this["YearShowPastUndoneDatesAsComingDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowComingDoneDatesAsPastDates {
            get {
                return ((bool)(this["YearShowComingDoneDatesAsPastDates"]));
            }
            set {
                this["YearShowComingDoneDatesAsPastDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowBirthdays {
            get {
                return ((bool)(this["YearShowBirthdays"]));
            }
            set {
                this["YearShowBirthdays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowNameDays {
            get {
                return ((bool)(this["YearShowNameDays"]));
            }
            set {
                this["YearShowNameDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowAnniversary {
            get {
                return ((bool)(this["YearShowAnniversary"]));
            }
            set {
                this["YearShowAnniversary"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int YearDateText {
            get {
                return ((int)(this["YearDateText"]));
            }
            set {
                this["YearDateText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearColorsInLine {
            get {
                return ((bool)(this["YearColorsInLine"]));
            }
            set {
                this["YearColorsInLine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int LegendColorsPerColumn {
            get {
                return ((int)(this["LegendColorsPerColumn"]));
            }
            set {
                this["LegendColorsPerColumn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int LegendMinDist {
            get {
                return ((int)(this["LegendMinDist"]));
            }
            set {
                this["LegendMinDist"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LegendShowColors {
            get {
                return ((bool)(this["LegendShowColors"]));
            }
            set {
                this["LegendShowColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KalShowMonthsColorPath {
            get {
                return ((bool)(this["KalShowMonthsColorPath"]));
            }
            set {
                this["KalShowMonthsColorPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KalShowWeekDayColorPath {
            get {
                return ((bool)(this["KalShowWeekDayColorPath"]));
            }
            set {
                this["KalShowWeekDayColorPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLShowSearch {
            get {
                return ((bool)(this["DLShowSearch"]));
            }
            set {
                this["DLShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLBackColor"]));
            }
            set {
                this["DLBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFColors {
            get {
                return ((bool)(this["TFColors"]));
            }
            set {
                this["TFColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFHoliday {
            get {
                return ((bool)(this["TFHoliday"]));
            }
            set {
                this["TFHoliday"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TFFirstColor {
            get {
                return ((bool)(this["TFFirstColor"]));
            }
            set {
                this["TFFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFBirthday {
            get {
                return ((bool)(this["TFBirthday"]));
            }
            set {
                this["TFBirthday"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFNameday {
            get {
                return ((bool)(this["TFNameday"]));
            }
            set {
                this["TFNameday"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFAnniversary {
            get {
                return ((bool)(this["TFAnniversary"]));
            }
            set {
                this["TFAnniversary"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFStart {
            get {
                return ((bool)(this["TFStart"]));
            }
            set {
                this["TFStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFEnd {
            get {
                return ((bool)(this["TFEnd"]));
            }
            set {
                this["TFEnd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFLocation {
            get {
                return ((bool)(this["TFLocation"]));
            }
            set {
                this["TFLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(",")]
        public string TFLocationPreNameText {
            get {
                return ((string)(this["TFLocationPreNameText"]));
            }
            set {
                this["TFLocationPreNameText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TFTwoLines {
            get {
                return ((bool)(this["TFTwoLines"]));
            }
            set {
                this["TFTwoLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TFDuration {
            get {
                return ((bool)(this["TFDuration"]));
            }
            set {
                this["TFDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TFCategory {
            get {
                return ((bool)(this["TFCategory"]));
            }
            set {
                this["TFCategory"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TFParticipants {
            get {
                return ((bool)(this["TFParticipants"]));
            }
            set {
                this["TFParticipants"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFLocationPreName {
            get {
                return ((bool)(this["TFLocationPreName"]));
            }
            set {
                this["TFLocationPreName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDStart {
            get {
                return ((bool)(this["STDStart"]));
            }
            set {
                this["STDStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDEnd {
            get {
                return ((bool)(this["STDEnd"]));
            }
            set {
                this["STDEnd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDLocation {
            get {
                return ((bool)(this["STDLocation"]));
            }
            set {
                this["STDLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDLocationPreName {
            get {
                return ((bool)(this["STDLocationPreName"]));
            }
            set {
                this["STDLocationPreName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(",")]
        public string STDLocationPreNameText {
            get {
                return ((string)(this["STDLocationPreNameText"]));
            }
            set {
                this["STDLocationPreNameText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDTwoLines {
            get {
                return ((bool)(this["STDTwoLines"]));
            }
            set {
                this["STDTwoLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDDuration {
            get {
                return ((bool)(this["STDDuration"]));
            }
            set {
                this["STDDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDCategory {
            get {
                return ((bool)(this["STDCategory"]));
            }
            set {
                this["STDCategory"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDParticipants {
            get {
                return ((bool)(this["STDParticipants"]));
            }
            set {
                this["STDParticipants"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowTagesinfo {
            get {
                return ((bool)(this["YearShowTagesinfo"]));
            }
            set {
                this["YearShowTagesinfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font TFFont {
            get {
                return ((global::System.Drawing.Font)(this["TFFont"]));
            }
            set {
                this["TFFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewMonthDayFieldType {
            get {
                return ((int)(this["ViewMonthDayFieldType"]));
            }
            set {
                this["ViewMonthDayFieldType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewMowoDayFieldType {
            get {
                return ((int)(this["ViewMowoDayFieldType"]));
            }
            set {
                this["ViewMowoDayFieldType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewWeekDayFieldType {
            get {
                return ((int)(this["ViewWeekDayFieldType"]));
            }
            set {
                this["ViewWeekDayFieldType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewZwowoDayFieldType {
            get {
                return ((int)(this["ViewZwowoDayFieldType"]));
            }
            set {
                this["ViewZwowoDayFieldType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StartView {
            get {
                return ((int)(this["StartView"]));
            }
            set {
                this["StartView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartTray {
            get {
                return ((bool)(this["StartTray"]));
            }
            set {
                this["StartTray"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartDesktop {
            get {
                return ((bool)(this["StartDesktop"]));
            }
            set {
                this["StartDesktop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartOpenLastFile {
            get {
                return ((bool)(this["StartOpenLastFile"]));
            }
            set {
                this["StartOpenLastFile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StartFileName {
            get {
                return ((string)(this["StartFileName"]));
            }
            set {
                this["StartFileName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartOpenSpecificFile {
            get {
                return ((bool)(this["StartOpenSpecificFile"]));
            }
            set {
                this["StartOpenSpecificFile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartBirthdayReminder {
            get {
                return ((bool)(this["StartBirthdayReminder"]));
            }
            set {
                this["StartBirthdayReminder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartRoundBirthdayReminder {
            get {
                return ((bool)(this["StartRoundBirthdayReminder"]));
            }
            set {
                this["StartRoundBirthdayReminder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartNamedayReminder {
            get {
                return ((bool)(this["StartNamedayReminder"]));
            }
            set {
                this["StartNamedayReminder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartAnniversaryReminder {
            get {
                return ((bool)(this["StartAnniversaryReminder"]));
            }
            set {
                this["StartAnniversaryReminder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int StartBirthdayRemindDays {
            get {
                return ((int)(this["StartBirthdayRemindDays"]));
            }
            set {
                this["StartBirthdayRemindDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int StartRoundBirthdayRemindDays {
            get {
                return ((int)(this["StartRoundBirthdayRemindDays"]));
            }
            set {
                this["StartRoundBirthdayRemindDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int StartNamedayRemindDays {
            get {
                return ((int)(this["StartNamedayRemindDays"]));
            }
            set {
                this["StartNamedayRemindDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int StartAnniversaryRemindDays {
            get {
                return ((int)(this["StartAnniversaryRemindDays"]));
            }
            set {
                this["StartAnniversaryRemindDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StartLastFileName {
            get {
                return ((string)(this["StartLastFileName"]));
            }
            set {
                this["StartLastFileName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Chart3D {
            get {
                return ((bool)(this["Chart3D"]));
            }
            set {
                this["Chart3D"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChartAllFarben {
            get {
                return ((bool)(this["ChartAllFarben"]));
            }
            set {
                this["ChartAllFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChartCountWithoutFarbe {
            get {
                return ((bool)(this["ChartCountWithoutFarbe"]));
            }
            set {
                this["ChartCountWithoutFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AdrShowAll {
            get {
                return ((bool)(this["AdrShowAll"]));
            }
            set {
                this["AdrShowAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowDataColor {
            get {
                return ((bool)(this["TFShowDataColor"]));
            }
            set {
                this["TFShowDataColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowDataBackColor {
            get {
                return ((bool)(this["TFShowDataBackColor"]));
            }
            set {
                this["TFShowDataBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowFirstColorAsBackColor {
            get {
                return ((bool)(this["TFShowFirstColorAsBackColor"]));
            }
            set {
                this["TFShowFirstColorAsBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowBold {
            get {
                return ((bool)(this["TFShowBold"]));
            }
            set {
                this["TFShowBold"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowBoldTagesInfo {
            get {
                return ((bool)(this["TFShowBoldTagesInfo"]));
            }
            set {
                this["TFShowBoldTagesInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int FortDayly {
            get {
                return ((int)(this["FortDayly"]));
            }
            set {
                this["FortDayly"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int FortWeekly {
            get {
                return ((int)(this["FortWeekly"]));
            }
            set {
                this["FortWeekly"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int FortMonthly {
            get {
                return ((int)(this["FortMonthly"]));
            }
            set {
                this["FortMonthly"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int FortYearly {
            get {
                return ((int)(this["FortYearly"]));
            }
            set {
                this["FortYearly"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int FortUserDays {
            get {
                return ((int)(this["FortUserDays"]));
            }
            set {
                this["FortUserDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int FortUserCount {
            get {
                return ((int)(this["FortUserCount"]));
            }
            set {
                this["FortUserCount"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LegendTextboxesWithoutColors {
            get {
                return ((bool)(this["LegendTextboxesWithoutColors"]));
            }
            set {
                this["LegendTextboxesWithoutColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LegendTextboxesWithoutBorderColors {
            get {
                return ((bool)(this["LegendTextboxesWithoutBorderColors"]));
            }
            set {
                this["LegendTextboxesWithoutBorderColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFShowDeathDate {
            get {
                return ((bool)(this["TFShowDeathDate"]));
            }
            set {
                this["TFShowDeathDate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDDeathDate {
            get {
                return ((bool)(this["STDDeathDate"]));
            }
            set {
                this["STDDeathDate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDAllColorNames {
            get {
                return ((bool)(this["STDAllColorNames"]));
            }
            set {
                this["STDAllColorNames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool STDFirstColorName {
            get {
                return ((bool)(this["STDFirstColorName"]));
            }
            set {
                this["STDFirstColorName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDHolidays {
            get {
                return ((bool)(this["STDHolidays"]));
            }
            set {
                this["STDHolidays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDBirthdays {
            get {
                return ((bool)(this["STDBirthdays"]));
            }
            set {
                this["STDBirthdays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDNamedays {
            get {
                return ((bool)(this["STDNamedays"]));
            }
            set {
                this["STDNamedays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDAnniversaries {
            get {
                return ((bool)(this["STDAnniversaries"]));
            }
            set {
                this["STDAnniversaries"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int STDStartAtTime {
            get {
                return ((int)(this["STDStartAtTime"]));
            }
            set {
                this["STDStartAtTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int STDEndAtTime {
            get {
                return ((int)(this["STDEndAtTime"]));
            }
            set {
                this["STDEndAtTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color STDBackColor {
            get {
                return ((global::System.Drawing.Color)(this["STDBackColor"]));
            }
            set {
                this["STDBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int STDBackColorChoice {
            get {
                return ((int)(this["STDBackColorChoice"]));
            }
            set {
                this["STDBackColorChoice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int YearTextFontSize {
            get {
                return ((int)(this["YearTextFontSize"]));
            }
            set {
                this["YearTextFontSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearTextFontAutoSize {
            get {
                return ((bool)(this["YearTextFontAutoSize"]));
            }
            set {
                this["YearTextFontAutoSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearTextUseBackColor {
            get {
                return ((bool)(this["YearTextUseBackColor"]));
            }
            set {
                this["YearTextUseBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearDeathDates {
            get {
                return ((bool)(this["YearDeathDates"]));
            }
            set {
                this["YearDeathDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int YearTextPlace {
            get {
                return ((int)(this["YearTextPlace"]));
            }
            set {
                this["YearTextPlace"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLSearchAll {
            get {
                return ((bool)(this["DLSearchAll"]));
            }
            set {
                this["DLSearchAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLColorsAll {
            get {
                return ((bool)(this["DLColorsAll"]));
            }
            set {
                this["DLColorsAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLBackColorAll {
            get {
                return ((bool)(this["DLBackColorAll"]));
            }
            set {
                this["DLBackColorAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLLineNumbers {
            get {
                return ((bool)(this["DLLineNumbers"]));
            }
            set {
                this["DLLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLLineNumbersAll {
            get {
                return ((bool)(this["DLLineNumbersAll"]));
            }
            set {
                this["DLLineNumbersAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveAtExit {
            get {
                return ((bool)(this["SaveAtExit"]));
            }
            set {
                this["SaveAtExit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveChanges {
            get {
                return ((bool)(this["SaveChanges"]));
            }
            set {
                this["SaveChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BackupFolder {
            get {
                return ((string)(this["BackupFolder"]));
            }
            set {
                this["BackupFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Backup {
            get {
                return ((bool)(this["Backup"]));
            }
            set {
                this["Backup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int BackupChoice {
            get {
                return ((int)(this["BackupChoice"]));
            }
            set {
                this["BackupChoice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MRUDelLocalFiles {
            get {
                return ((bool)(this["MRUDelLocalFiles"]));
            }
            set {
                this["MRUDelLocalFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MRUDelRemoteFiles {
            get {
                return ((bool)(this["MRUDelRemoteFiles"]));
            }
            set {
                this["MRUDelRemoteFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MRUList {
            get {
                return ((string)(this["MRUList"]));
            }
            set {
                this["MRUList"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("wetter.html")]
        public string WeatherInfoFileName {
            get {
                return ((string)(this["WeatherInfoFileName"]));
            }
            set {
                this["WeatherInfoFileName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int ChartMinWidth {
            get {
                return ((int)(this["ChartMinWidth"]));
            }
            set {
                this["ChartMinWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int ChartFixWidth {
            get {
                return ((int)(this["ChartFixWidth"]));
            }
            set {
                this["ChartFixWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ChartWidthSetting {
            get {
                return ((int)(this["ChartWidthSetting"]));
            }
            set {
                this["ChartWidthSetting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ChartCrossUseFarbeAsBackColor {
            get {
                return ((bool)(this["ChartCrossUseFarbeAsBackColor"]));
            }
            set {
                this["ChartCrossUseFarbeAsBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LegendShowOnlyFarbenWithoutSubFarben {
            get {
                return ((bool)(this["LegendShowOnlyFarbenWithoutSubFarben"]));
            }
            set {
                this["LegendShowOnlyFarbenWithoutSubFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TerminTimeChoice {
            get {
                return ((int)(this["TerminTimeChoice"]));
            }
            set {
                this["TerminTimeChoice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("04/05/2009 09:00:00")]
        public global::System.DateTime TerminStartTime {
            get {
                return ((global::System.DateTime)(this["TerminStartTime"]));
            }
            set {
                this["TerminStartTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TerminAlarm {
            get {
                return ((bool)(this["TerminAlarm"]));
            }
            set {
                this["TerminAlarm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("04/05/2009 01:30:00")]
        public global::System.DateTime TerminDurationTime {
            get {
                return ((global::System.DateTime)(this["TerminDurationTime"]));
            }
            set {
                this["TerminDurationTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int AufgabenDuration {
            get {
                return ((int)(this["AufgabenDuration"]));
            }
            set {
                this["AufgabenDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("04/05/2009 01:00:00")]
        public global::System.DateTime AlarmPreWarning {
            get {
                return ((global::System.DateTime)(this["AlarmPreWarning"]));
            }
            set {
                this["AlarmPreWarning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("04/05/2009 00:15:00")]
        public global::System.DateTime AlarmRepeatTime {
            get {
                return ((global::System.DateTime)(this["AlarmRepeatTime"]));
            }
            set {
                this["AlarmRepeatTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int AlarmRepeatDays {
            get {
                return ((int)(this["AlarmRepeatDays"]));
            }
            set {
                this["AlarmRepeatDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlarmDayInfos {
            get {
                return ((bool)(this["AlarmDayInfos"]));
            }
            set {
                this["AlarmDayInfos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlarmMessages {
            get {
                return ((bool)(this["AlarmMessages"]));
            }
            set {
                this["AlarmMessages"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AutoStartView {
            get {
                return ((int)(this["AutoStartView"]));
            }
            set {
                this["AutoStartView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoStartTray {
            get {
                return ((bool)(this["AutoStartTray"]));
            }
            set {
                this["AutoStartTray"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoStartDesktop {
            get {
                return ((bool)(this["AutoStartDesktop"]));
            }
            set {
                this["AutoStartDesktop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int BackupCount {
            get {
                return ((int)(this["BackupCount"]));
            }
            set {
                this["BackupCount"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLFarbFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLFarbFirstColor"]));
            }
            set {
                this["DLFarbFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLFarbAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLFarbAltColor"]));
            }
            set {
                this["DLFarbAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLFarbBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLFarbBackColor"]));
            }
            set {
                this["DLFarbBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLFarbLineNumbers {
            get {
                return ((bool)(this["DLFarbLineNumbers"]));
            }
            set {
                this["DLFarbLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLFarbShowSearch {
            get {
                return ((bool)(this["DLFarbShowSearch"]));
            }
            set {
                this["DLFarbShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLKatShowSearch {
            get {
                return ((bool)(this["DLKatShowSearch"]));
            }
            set {
                this["DLKatShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLKatLineNumbers {
            get {
                return ((bool)(this["DLKatLineNumbers"]));
            }
            set {
                this["DLKatLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLKatFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLKatFirstColor"]));
            }
            set {
                this["DLKatFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLKatAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLKatAltColor"]));
            }
            set {
                this["DLKatAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLKatBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLKatBackColor"]));
            }
            set {
                this["DLKatBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLLinkLineNumbers {
            get {
                return ((bool)(this["DLLinkLineNumbers"]));
            }
            set {
                this["DLLinkLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLLinkShowSearch {
            get {
                return ((bool)(this["DLLinkShowSearch"]));
            }
            set {
                this["DLLinkShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLLinkFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLLinkFirstColor"]));
            }
            set {
                this["DLLinkFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLLinkAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLLinkAltColor"]));
            }
            set {
                this["DLLinkAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLLinkBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLLinkBackColor"]));
            }
            set {
                this["DLLinkBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLTerminShowSearch {
            get {
                return ((bool)(this["DLTerminShowSearch"]));
            }
            set {
                this["DLTerminShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLTerminLineNumbers {
            get {
                return ((bool)(this["DLTerminLineNumbers"]));
            }
            set {
                this["DLTerminLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLTerminFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTerminFirstColor"]));
            }
            set {
                this["DLTerminFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLTerminAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTerminAltColor"]));
            }
            set {
                this["DLTerminAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLTerminBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTerminBackColor"]));
            }
            set {
                this["DLTerminBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLAufgShowSearch {
            get {
                return ((bool)(this["DLAufgShowSearch"]));
            }
            set {
                this["DLAufgShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLAufgLineNumbers {
            get {
                return ((bool)(this["DLAufgLineNumbers"]));
            }
            set {
                this["DLAufgLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLAufgFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLAufgFirstColor"]));
            }
            set {
                this["DLAufgFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLAufgAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLAufgAltColor"]));
            }
            set {
                this["DLAufgAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLAufgBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLAufgBackColor"]));
            }
            set {
                this["DLAufgBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLNotizShowSearch {
            get {
                return ((bool)(this["DLNotizShowSearch"]));
            }
            set {
                this["DLNotizShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLNotizLineNumbers {
            get {
                return ((bool)(this["DLNotizLineNumbers"]));
            }
            set {
                this["DLNotizLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLNotizFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLNotizFirstColor"]));
            }
            set {
                this["DLNotizFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLNotizAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLNotizAltColor"]));
            }
            set {
                this["DLNotizAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLNotizBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLNotizBackColor"]));
            }
            set {
                this["DLNotizBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLTodoShowSearch {
            get {
                return ((bool)(this["DLTodoShowSearch"]));
            }
            set {
                this["DLTodoShowSearch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLTodoLineNumbers {
            get {
                return ((bool)(this["DLTodoLineNumbers"]));
            }
            set {
                this["DLTodoLineNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color DLTodoFirstColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTodoFirstColor"]));
            }
            set {
                this["DLTodoFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Snow")]
        public global::System.Drawing.Color DLTodoAltColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTodoAltColor"]));
            }
            set {
                this["DLTodoAltColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppWorkspace")]
        public global::System.Drawing.Color DLTodoBackColor {
            get {
                return ((global::System.Drawing.Color)(this["DLTodoBackColor"]));
            }
            set {
                this["DLTodoBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ViewStdLines {
            get {
                return ((int)(this["ViewStdLines"]));
            }
            set {
                this["ViewStdLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ViewStdCols {
            get {
                return ((int)(this["ViewStdCols"]));
            }
            set {
                this["ViewStdCols"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewStdStartDayType {
            get {
                return ((int)(this["ViewStdStartDayType"]));
            }
            set {
                this["ViewStdStartDayType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewDayShowDayInfo {
            get {
                return ((bool)(this["ViewDayShowDayInfo"]));
            }
            set {
                this["ViewDayShowDayInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ViewDayInfoLines {
            get {
                return ((int)(this["ViewDayInfoLines"]));
            }
            set {
                this["ViewDayInfoLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewDayShowEvents {
            get {
                return ((bool)(this["ViewDayShowEvents"]));
            }
            set {
                this["ViewDayShowEvents"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewDayShowFarben {
            get {
                return ((bool)(this["ViewDayShowFarben"]));
            }
            set {
                this["ViewDayShowFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveFormattedXml {
            get {
                return ((bool)(this["SaveFormattedXml"]));
            }
            set {
                this["SaveFormattedXml"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color TFFontColor {
            get {
                return ((global::System.Drawing.Color)(this["TFFontColor"]));
            }
            set {
                this["TFFontColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFAdr {
            get {
                return ((bool)(this["TFAdr"]));
            }
            set {
                this["TFAdr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDAdr {
            get {
                return ((bool)(this["STDAdr"]));
            }
            set {
                this["STDAdr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDAllColors {
            get {
                return ((bool)(this["YDAllColors"]));
            }
            set {
                this["YDAllColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YDFirstColor {
            get {
                return ((bool)(this["YDFirstColor"]));
            }
            set {
                this["YDFirstColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDBirthDays {
            get {
                return ((bool)(this["YDBirthDays"]));
            }
            set {
                this["YDBirthDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDHolidays {
            get {
                return ((bool)(this["YDHolidays"]));
            }
            set {
                this["YDHolidays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDNamedays {
            get {
                return ((bool)(this["YDNamedays"]));
            }
            set {
                this["YDNamedays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDAnniversaries {
            get {
                return ((bool)(this["YDAnniversaries"]));
            }
            set {
                this["YDAnniversaries"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDDeathdays {
            get {
                return ((bool)(this["YDDeathdays"]));
            }
            set {
                this["YDDeathdays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDStart {
            get {
                return ((bool)(this["YDStart"]));
            }
            set {
                this["YDStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDEnd {
            get {
                return ((bool)(this["YDEnd"]));
            }
            set {
                this["YDEnd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDLocation {
            get {
                return ((bool)(this["YDLocation"]));
            }
            set {
                this["YDLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDAdr {
            get {
                return ((bool)(this["YDAdr"]));
            }
            set {
                this["YDAdr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(",")]
        public string YDPreLocationText {
            get {
                return ((string)(this["YDPreLocationText"]));
            }
            set {
                this["YDPreLocationText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDTwoLines {
            get {
                return ((bool)(this["YDTwoLines"]));
            }
            set {
                this["YDTwoLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDDuration {
            get {
                return ((bool)(this["YDDuration"]));
            }
            set {
                this["YDDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDKategorie {
            get {
                return ((bool)(this["YDKategorie"]));
            }
            set {
                this["YDKategorie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDAttendees {
            get {
                return ((bool)(this["YDAttendees"]));
            }
            set {
                this["YDAttendees"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDPreLocation {
            get {
                return ((bool)(this["YDPreLocation"]));
            }
            set {
                this["YDPreLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YDFerien {
            get {
                return ((bool)(this["YDFerien"]));
            }
            set {
                this["YDFerien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STDFerien {
            get {
                return ((bool)(this["STDFerien"]));
            }
            set {
                this["STDFerien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TFFerien {
            get {
                return ((bool)(this["TFFerien"]));
            }
            set {
                this["TFFerien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowPastDates {
            get {
                return ((bool)(this["YearShowPastDates"]));
            }
            set {
                this["YearShowPastDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowComingDates {
            get {
                return ((bool)(this["YearShowComingDates"]));
            }
            set {
                this["YearShowComingDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("215, 215, 215")]
        public global::System.Drawing.Color KalYearBackColor {
            get {
                return ((global::System.Drawing.Color)(this["KalYearBackColor"]));
            }
            set {
                this["KalYearBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KalShowYearColorPath {
            get {
                return ((bool)(this["KalShowYearColorPath"]));
            }
            set {
                this["KalShowYearColorPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color KalMonthColor1 {
            get {
                return ((global::System.Drawing.Color)(this["KalMonthColor1"]));
            }
            set {
                this["KalMonthColor1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color KalMonthColor2 {
            get {
                return ((global::System.Drawing.Color)(this["KalMonthColor2"]));
            }
            set {
                this["KalMonthColor2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color KalWeekColor1 {
            get {
                return ((global::System.Drawing.Color)(this["KalWeekColor1"]));
            }
            set {
                this["KalWeekColor1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color KalWeekColor2 {
            get {
                return ((global::System.Drawing.Color)(this["KalWeekColor2"]));
            }
            set {
                this["KalWeekColor2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color KalYearColor1 {
            get {
                return ((global::System.Drawing.Color)(this["KalYearColor1"]));
            }
            set {
                this["KalYearColor1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color KalYearColor2 {
            get {
                return ((global::System.Drawing.Color)(this["KalYearColor2"]));
            }
            set {
                this["KalYearColor2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int Box1 {
            get {
                return ((int)(this["Box1"]));
            }
            set {
                this["Box1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int Box2 {
            get {
                return ((int)(this["Box2"]));
            }
            set {
                this["Box2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int Box3 {
            get {
                return ((int)(this["Box3"]));
            }
            set {
                this["Box3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int Box4 {
            get {
                return ((int)(this["Box4"]));
            }
            set {
                this["Box4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int Box5 {
            get {
                return ((int)(this["Box5"]));
            }
            set {
                this["Box5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int Box6 {
            get {
                return ((int)(this["Box6"]));
            }
            set {
                this["Box6"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Box1Value {
            get {
                return ((int)(this["Box1Value"]));
            }
            set {
                this["Box1Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Box2Value {
            get {
                return ((int)(this["Box2Value"]));
            }
            set {
                this["Box2Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Box3Value {
            get {
                return ((int)(this["Box3Value"]));
            }
            set {
                this["Box3Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Box4Value {
            get {
                return ((int)(this["Box4Value"]));
            }
            set {
                this["Box4Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Box5Value {
            get {
                return ((int)(this["Box5Value"]));
            }
            set {
                this["Box5Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Box6Value {
            get {
                return ((int)(this["Box6Value"]));
            }
            set {
                this["Box6Value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TerminFarbeToJA {
            get {
                return ((bool)(this["TerminFarbeToJA"]));
            }
            set {
                this["TerminFarbeToJA"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AufgabenFarbeToJA {
            get {
                return ((bool)(this["AufgabenFarbeToJA"]));
            }
            set {
                this["AufgabenFarbeToJA"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ViewStartCols {
            get {
                return ((int)(this["ViewStartCols"]));
            }
            set {
                this["ViewStartCols"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ViewStartRows {
            get {
                return ((int)(this["ViewStartRows"]));
            }
            set {
                this["ViewStartRows"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OptLastNode {
            get {
                return ((string)(this["OptLastNode"]));
            }
            set {
                this["OptLastNode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLTerminUseDayPeriod {
            get {
                return ((bool)(this["DLTerminUseDayPeriod"]));
            }
            set {
                this["DLTerminUseDayPeriod"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DLTerminDaysBefore {
            get {
                return ((int)(this["DLTerminDaysBefore"]));
            }
            set {
                this["DLTerminDaysBefore"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DLTerminDaysAfter {
            get {
                return ((int)(this["DLTerminDaysAfter"]));
            }
            set {
                this["DLTerminDaysAfter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLAufgUseDayPeriod {
            get {
                return ((bool)(this["DLAufgUseDayPeriod"]));
            }
            set {
                this["DLAufgUseDayPeriod"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DLAufgDaysBefore {
            get {
                return ((int)(this["DLAufgDaysBefore"]));
            }
            set {
                this["DLAufgDaysBefore"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DLAufgDaysAfter {
            get {
                return ((int)(this["DLAufgDaysAfter"]));
            }
            set {
                this["DLAufgDaysAfter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.fallingrain.com/world/GM/")]
        public string LocationUrl {
            get {
                return ((string)(this["LocationUrl"]));
            }
            set {
                this["LocationUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LocationProfileId {
            get {
                return ((string)(this["LocationProfileId"]));
            }
            set {
                this["LocationProfileId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MruMaxFiles {
            get {
                return ((int)(this["MruMaxFiles"]));
            }
            set {
                this["MruMaxFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ViewDataOverviewEventDays {
            get {
                return ((int)(this["ViewDataOverviewEventDays"]));
            }
            set {
                this["ViewDataOverviewEventDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SunMoonShowInStatus {
            get {
                return ((bool)(this["SunMoonShowInStatus"]));
            }
            set {
                this["SunMoonShowInStatus"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SunMoonShowInDataOverview {
            get {
                return ((bool)(this["SunMoonShowInDataOverview"]));
            }
            set {
                this["SunMoonShowInDataOverview"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExitSendToTray {
            get {
                return ((bool)(this["ExitSendToTray"]));
            }
            set {
                this["ExitSendToTray"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public int WandData {
            get {
                return ((int)(this["WandData"]));
            }
            set {
                this["WandData"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int WandPrintPages {
            get {
                return ((int)(this["WandPrintPages"]));
            }
            set {
                this["WandPrintPages"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WandSingleLineBreak {
            get {
                return ((bool)(this["WandSingleLineBreak"]));
            }
            set {
                this["WandSingleLineBreak"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WandDataMultiLine {
            get {
                return ((bool)(this["WandDataMultiLine"]));
            }
            set {
                this["WandDataMultiLine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WandEventSymbols {
            get {
                return ((bool)(this["WandEventSymbols"]));
            }
            set {
                this["WandEventSymbols"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Zeitplaner.Data.OutlookSyncData OutlookLastSyncData {
            get {
                return ((global::Zeitplaner.Data.OutlookSyncData)(this["OutlookLastSyncData"]));
            }
            set {
                this["OutlookLastSyncData"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ViewDeskStdLines {
            get {
                return ((int)(this["ViewDeskStdLines"]));
            }
            set {
                this["ViewDeskStdLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ViewDeskStdCols {
            get {
                return ((int)(this["ViewDeskStdCols"]));
            }
            set {
                this["ViewDeskStdCols"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewDeskStdStartdayType {
            get {
                return ((int)(this["ViewDeskStdStartdayType"]));
            }
            set {
                this["ViewDeskStdStartdayType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskMonatSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskMonatSize"]));
            }
            set {
                this["ViewDeskMonatSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskMowoSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskMowoSize"]));
            }
            set {
                this["ViewDeskMowoSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskWocheSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskWocheSize"]));
            }
            set {
                this["ViewDeskWocheSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskZwowoSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskZwowoSize"]));
            }
            set {
                this["ViewDeskZwowoSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskStdSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskStdSize"]));
            }
            set {
                this["ViewDeskStdSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskWandSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskWandSize"]));
            }
            set {
                this["ViewDeskWandSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskJahrSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskJahrSize"]));
            }
            set {
                this["ViewDeskJahrSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskOverviewSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskOverviewSize"]));
            }
            set {
                this["ViewDeskOverviewSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskNotesSize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskNotesSize"]));
            }
            set {
                this["ViewDeskNotesSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size ViewDeskDaySize {
            get {
                return ((global::System.Drawing.Size)(this["ViewDeskDaySize"]));
            }
            set {
                this["ViewDeskDaySize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("mailto:")]
        public string ProtokollEmail {
            get {
                return ((string)(this["ProtokollEmail"]));
            }
            set {
                this["ProtokollEmail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("callto:")]
        public string ProtokollTelefon {
            get {
                return ((string)(this["ProtokollTelefon"]));
            }
            set {
                this["ProtokollTelefon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://")]
        public string ProtokollWeb {
            get {
                return ((string)(this["ProtokollWeb"]));
            }
            set {
                this["ProtokollWeb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://maps.google.de?q=")]
        public string ProtokollAdr {
            get {
                return ((string)(this["ProtokollAdr"]));
            }
            set {
                this["ProtokollAdr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("skype:{0}?chat")]
        public string ProtokollSkypeChat {
            get {
                return ((string)(this["ProtokollSkypeChat"]));
            }
            set {
                this["ProtokollSkypeChat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("skype:{0}?call")]
        public string ProtokollSkypeCall {
            get {
                return ((string)(this["ProtokollSkypeCall"]));
            }
            set {
                this["ProtokollSkypeCall"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFirstStartInfo {
            get {
                return ((bool)(this["ShowFirstStartInfo"]));
            }
            set {
                this["ShowFirstStartInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("aim:goim?screenname={0}")]
        public string ProtokollAim {
            get {
                return ((string)(this["ProtokollAim"]));
            }
            set {
                this["ProtokollAim"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("msnim:chat?contact={0}")]
        public string ProtokollMsn {
            get {
                return ((string)(this["ProtokollMsn"]));
            }
            set {
                this["ProtokollMsn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ymsgr:sendim?{0}")]
        public string ProtokollYahoo {
            get {
                return ((string)(this["ProtokollYahoo"]));
            }
            set {
                this["ProtokollYahoo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xfire:add_friend?user={0}")]
        public string ProtokollXFire {
            get {
                return ((string)(this["ProtokollXFire"]));
            }
            set {
                this["ProtokollXFire"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.vendor-updates.example/programme/version.txt")]
        public string UpdateUrl {
            get {
                return ((string)(this["UpdateUrl"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ViewWorkWeekFieldType {
            get {
                return ((int)(this["ViewWorkWeekFieldType"]));
            }
            set {
                this["ViewWorkWeekFieldType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int WorkWeekNumberOfDays {
            get {
                return ((int)(this["WorkWeekNumberOfDays"]));
            }
            set {
                this["WorkWeekNumberOfDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BoxLeftColspan2 {
            get {
                return ((bool)(this["BoxLeftColspan2"]));
            }
            set {
                this["BoxLeftColspan2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BoxLeftColspan3 {
            get {
                return ((bool)(this["BoxLeftColspan3"]));
            }
            set {
                this["BoxLeftColspan3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BoxMiddleColspan2 {
            get {
                return ((bool)(this["BoxMiddleColspan2"]));
            }
            set {
                this["BoxMiddleColspan2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Segoe Print, 9.75pt")]
        public global::System.Drawing.Font NotizFont {
            get {
                return ((global::System.Drawing.Font)(this["NotizFont"]));
            }
            set {
                this["NotizFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int PrintListNumberDays {
            get {
                return ((int)(this["PrintListNumberDays"]));
            }
            set {
                this["PrintListNumberDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListWeekdayname {
            get {
                return ((bool)(this["PrintListWeekdayname"]));
            }
            set {
                this["PrintListWeekdayname"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListFeiertage {
            get {
                return ((bool)(this["PrintListFeiertage"]));
            }
            set {
                this["PrintListFeiertage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintListFirstFarbe {
            get {
                return ((bool)(this["PrintListFirstFarbe"]));
            }
            set {
                this["PrintListFirstFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListAllFarben {
            get {
                return ((bool)(this["PrintListAllFarben"]));
            }
            set {
                this["PrintListAllFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListEvents {
            get {
                return ((bool)(this["PrintListEvents"]));
            }
            set {
                this["PrintListEvents"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListFeiertageFarbig {
            get {
                return ((bool)(this["PrintListFeiertageFarbig"]));
            }
            set {
                this["PrintListFeiertageFarbig"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListDayInfo {
            get {
                return ((bool)(this["PrintListDayInfo"]));
            }
            set {
                this["PrintListDayInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListStartTime {
            get {
                return ((bool)(this["PrintListStartTime"]));
            }
            set {
                this["PrintListStartTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListEndTime {
            get {
                return ((bool)(this["PrintListEndTime"]));
            }
            set {
                this["PrintListEndTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintListDuration {
            get {
                return ((bool)(this["PrintListDuration"]));
            }
            set {
                this["PrintListDuration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListOrt {
            get {
                return ((bool)(this["PrintListOrt"]));
            }
            set {
                this["PrintListOrt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintListOrtBeforeOrt {
            get {
                return ((bool)(this["PrintListOrtBeforeOrt"]));
            }
            set {
                this["PrintListOrtBeforeOrt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintList2Lines {
            get {
                return ((bool)(this["PrintList2Lines"]));
            }
            set {
                this["PrintList2Lines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintListTerminFarbe {
            get {
                return ((bool)(this["PrintListTerminFarbe"]));
            }
            set {
                this["PrintListTerminFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintListTerminKategorieFarbe {
            get {
                return ((bool)(this["PrintListTerminKategorieFarbe"]));
            }
            set {
                this["PrintListTerminKategorieFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintListKategorie {
            get {
                return ((bool)(this["PrintListKategorie"]));
            }
            set {
                this["PrintListKategorie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TerminFarbeToJAAllDays {
            get {
                return ((bool)(this["TerminFarbeToJAAllDays"]));
            }
            set {
                this["TerminFarbeToJAAllDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AufgabenFarbeToJAAllDays {
            get {
                return ((bool)(this["AufgabenFarbeToJAAllDays"]));
            }
            set {
                this["AufgabenFarbeToJAAllDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MyTodosFarbeAsBackColor {
            get {
                return ((bool)(this["MyTodosFarbeAsBackColor"]));
            }
            set {
                this["MyTodosFarbeAsBackColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MyTodosGroupBy {
            get {
                return ((int)(this["MyTodosGroupBy"]));
            }
            set {
                this["MyTodosGroupBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1899-01-01")]
        public global::System.DateTime LastUpdateCheck {
            get {
                return ((global::System.DateTime)(this["LastUpdateCheck"]));
            }
            set {
                this["LastUpdateCheck"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.vendor-updates.example/version40/")]
        public string Version4DownloadUrl {
            get {
                return ((string)(this["Version4DownloadUrl"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DoUpdateCheck {
            get {
                return ((bool)(this["DoUpdateCheck"]));
            }
            set {
                this["DoUpdateCheck"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int UpdateCheckDays {
            get {
                return ((int)(this["UpdateCheckDays"]));
            }
            set {
                this["UpdateCheckDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int TerminlisteNumberOfDays {
            get {
                return ((int)(this["TerminlisteNumberOfDays"]));
            }
            set {
                this["TerminlisteNumberOfDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11 (Outlook 2003);12 (Outlook 2007);14 (Outlook 2010);15 (Outlook 2013);16 (Outlook 2" +
            "016)")]
        public string OutlookInteropVersions {
            get {
                return ((string)(this["OutlookInteropVersions"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowTerminListbar {
            get {
                return ((bool)(this["ShowTerminListbar"]));
            }
            set {
                this["ShowTerminListbar"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VorschaulisteSunMoon {
            get {
                return ((bool)(this["VorschaulisteSunMoon"]));
            }
            set {
                this["VorschaulisteSunMoon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VorschaulisteEvents {
            get {
                return ((bool)(this["VorschaulisteEvents"]));
            }
            set {
                this["VorschaulisteEvents"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VorschaulisteTermine {
            get {
                return ((bool)(this["VorschaulisteTermine"]));
            }
            set {
                this["VorschaulisteTermine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VorschaulisteAufgaben {
            get {
                return ((bool)(this["VorschaulisteAufgaben"]));
            }
            set {
                this["VorschaulisteAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VorschaulisteTodos {
            get {
                return ((bool)(this["VorschaulisteTodos"]));
            }
            set {
                this["VorschaulisteTodos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewYearShowDayStdPlan {
            get {
                return ((bool)(this["ViewYearShowDayStdPlan"]));
            }
            set {
                this["ViewYearShowDayStdPlan"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SendProgramToTrayHint {
            get {
                return ((bool)(this["SendProgramToTrayHint"]));
            }
            set {
                this["SendProgramToTrayHint"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TerminStartTimeUseFullHour {
            get {
                return ((bool)(this["TerminStartTimeUseFullHour"]));
            }
            set {
                this["TerminStartTimeUseFullHour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PreventMultipleInstances {
            get {
                return ((bool)(this["PreventMultipleInstances"]));
            }
            set {
                this["PreventMultipleInstances"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsTermine {
            get {
                return ((int)(this["ColsTermine"]));
            }
            set {
                this["ColsTermine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsAufgaben {
            get {
                return ((int)(this["ColsAufgaben"]));
            }
            set {
                this["ColsAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsTodos {
            get {
                return ((int)(this["ColsTodos"]));
            }
            set {
                this["ColsTodos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsNotizen {
            get {
                return ((int)(this["ColsNotizen"]));
            }
            set {
                this["ColsNotizen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsFeiertage {
            get {
                return ((int)(this["ColsFeiertage"]));
            }
            set {
                this["ColsFeiertage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsSpecDays {
            get {
                return ((int)(this["ColsSpecDays"]));
            }
            set {
                this["ColsSpecDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsFerien {
            get {
                return ((int)(this["ColsFerien"]));
            }
            set {
                this["ColsFerien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsNamenstage {
            get {
                return ((int)(this["ColsNamenstage"]));
            }
            set {
                this["ColsNamenstage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsFarben {
            get {
                return ((int)(this["ColsFarben"]));
            }
            set {
                this["ColsFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsLinks {
            get {
                return ((int)(this["ColsLinks"]));
            }
            set {
                this["ColsLinks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsKategorien {
            get {
                return ((int)(this["ColsKategorien"]));
            }
            set {
                this["ColsKategorien"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsCurrentTermine {
            get {
                return ((int)(this["ColsCurrentTermine"]));
            }
            set {
                this["ColsCurrentTermine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsCurrentAufgaben {
            get {
                return ((int)(this["ColsCurrentAufgaben"]));
            }
            set {
                this["ColsCurrentAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsCurrentTodos {
            get {
                return ((int)(this["ColsCurrentTodos"]));
            }
            set {
                this["ColsCurrentTodos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsTagesTermine {
            get {
                return ((int)(this["ColsTagesTermine"]));
            }
            set {
                this["ColsTagesTermine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsTagesAufgaben {
            get {
                return ((int)(this["ColsTagesAufgaben"]));
            }
            set {
                this["ColsTagesAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsAddresses {
            get {
                return ((int)(this["ColsAddresses"]));
            }
            set {
                this["ColsAddresses"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsAddressbook {
            get {
                return ((int)(this["ColsAddressbook"]));
            }
            set {
                this["ColsAddressbook"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsBirthdays {
            get {
                return ((int)(this["ColsBirthdays"]));
            }
            set {
                this["ColsBirthdays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ColsEvents {
            get {
                return ((int)(this["ColsEvents"]));
            }
            set {
                this["ColsEvents"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCurrentItemsAtStart {
            get {
                return ((bool)(this["ShowCurrentItemsAtStart"]));
            }
            set {
                this["ShowCurrentItemsAtStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAlarmMessagesAtStart {
            get {
                return ((bool)(this["ShowAlarmMessagesAtStart"]));
            }
            set {
                this["ShowAlarmMessagesAtStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("779")]
        public int ToolbarDatei {
            get {
                return ((int)(this["ToolbarDatei"]));
            }
            set {
                this["ToolbarDatei"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1791")]
        public int ToolbarDaten {
            get {
                return ((int)(this["ToolbarDaten"]));
            }
            set {
                this["ToolbarDaten"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public int ToolbarAdressen {
            get {
                return ((int)(this["ToolbarAdressen"]));
            }
            set {
                this["ToolbarAdressen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1023")]
        public int ToolbarAnsicht {
            get {
                return ((int)(this["ToolbarAnsicht"]));
            }
            set {
                this["ToolbarAnsicht"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ToolbarExtras {
            get {
                return ((int)(this["ToolbarExtras"]));
            }
            set {
                this["ToolbarExtras"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("33")]
        public int ToolbarHilfe {
            get {
                return ((int)(this["ToolbarHilfe"]));
            }
            set {
                this["ToolbarHilfe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8191")]
        public int ToolbarKalender {
            get {
                return ((int)(this["ToolbarKalender"]));
            }
            set {
                this["ToolbarKalender"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ToolbarWerkzeug {
            get {
                return ((int)(this["ToolbarWerkzeug"]));
            }
            set {
                this["ToolbarWerkzeug"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ViewPlanNumberOfWeeks {
            get {
                return ((int)(this["ViewPlanNumberOfWeeks"]));
            }
            set {
                this["ViewPlanNumberOfWeeks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewPlanShowFarben {
            get {
                return ((int)(this["ViewPlanShowFarben"]));
            }
            set {
                this["ViewPlanShowFarben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewPlanAddEmptyLine {
            get {
                return ((bool)(this["ViewPlanAddEmptyLine"]));
            }
            set {
                this["ViewPlanAddEmptyLine"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ViewPlanGrouping {
            get {
                return ((int)(this["ViewPlanGrouping"]));
            }
            set {
                this["ViewPlanGrouping"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Planung")]
        public string ViewPlanHeader {
            get {
                return ((string)(this["ViewPlanHeader"]));
            }
            set {
                this["ViewPlanHeader"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TerminFillEmptyTermin {
            get {
                return ((bool)(this["TerminFillEmptyTermin"]));
            }
            set {
                this["TerminFillEmptyTermin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TerminFillEmptyOrt {
            get {
                return ((bool)(this["TerminFillEmptyOrt"]));
            }
            set {
                this["TerminFillEmptyOrt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int TerminFillEmptyTerminBy {
            get {
                return ((int)(this["TerminFillEmptyTerminBy"]));
            }
            set {
                this["TerminFillEmptyTerminBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TerminFillEmptyOrtBy {
            get {
                return ((int)(this["TerminFillEmptyOrtBy"]));
            }
            set {
                this["TerminFillEmptyOrtBy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ViewPlanDaysPerWeek {
            get {
                return ((int)(this["ViewPlanDaysPerWeek"]));
            }
            set {
                this["ViewPlanDaysPerWeek"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FortChangeFortArt {
            get {
                return ((bool)(this["FortChangeFortArt"]));
            }
            set {
                this["FortChangeFortArt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DayRichtextFieldDayNowBlink {
            get {
                return ((bool)(this["DayRichtextFieldDayNowBlink"]));
            }
            set {
                this["DayRichtextFieldDayNowBlink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DLShowStatusIcon {
            get {
                return ((bool)(this["DLShowStatusIcon"]));
            }
            set {
                this["DLShowStatusIcon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowPastAufgaben {
            get {
                return ((bool)(this["YearShowPastAufgaben"]));
            }
            set {
                this["YearShowPastAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YearShowComingAufgaben {
            get {
                return ((bool)(this["YearShowComingAufgaben"]));
            }
            set {
                this["YearShowComingAufgaben"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowPastUndoneAufgabenAsComing {
            get {
                return ((bool)(this["YearShowPastUndoneAufgabenAsComing"]));
            }
            set {
                this["YearShowPastUndoneAufgabenAsComing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool YearShowComingDoneAufgabenAsPast {
            get {
                return ((bool)(this["YearShowComingDoneAufgabenAsPast"]));
            }
            set {
                this["YearShowComingDoneAufgabenAsPast"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color YearComingAufgabenFarbe {
            get {
                return ((global::System.Drawing.Color)(this["YearComingAufgabenFarbe"]));
            }
            set {
                this["YearComingAufgabenFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color YearPastAufgabenFarbe {
            get {
                return ((global::System.Drawing.Color)(this["YearPastAufgabenFarbe"]));
            }
            set {
                this["YearPastAufgabenFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, -1")]
        public global::System.Drawing.Point MainWindowPosition {
            get {
                return ((global::System.Drawing.Point)(this["MainWindowPosition"]));
            }
            set {
                this["MainWindowPosition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainWindowSize {
            get {
                return ((global::System.Drawing.Size)(this["MainWindowSize"]));
            }
            set {
                this["MainWindowSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainWindowMaximized {
            get {
                return ((bool)(this["MainWindowMaximized"]));
            }
            set {
                this["MainWindowMaximized"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainMenuViewSchnellNavi {
            get {
                return ((bool)(this["MainMenuViewSchnellNavi"]));
            }
            set {
                this["MainMenuViewSchnellNavi"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainMenuViewStatusLeiste {
            get {
                return ((bool)(this["MainMenuViewStatusLeiste"]));
            }
            set {
                this["MainMenuViewStatusLeiste"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainMenuViewSymbolleiste {
            get {
                return ((bool)(this["MainMenuViewSymbolleiste"]));
            }
            set {
                this["MainMenuViewSymbolleiste"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainMenuViewFarblegende {
            get {
                return ((bool)(this["MainMenuViewFarblegende"]));
            }
            set {
                this["MainMenuViewFarblegende"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color NewFerienFarbe {
            get {
                return ((global::System.Drawing.Color)(this["NewFerienFarbe"]));
            }
            set {
                this["NewFerienFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color NewFerienMusterVFarbe {
            get {
                return ((global::System.Drawing.Color)(this["NewFerienMusterVFarbe"]));
            }
            set {
                this["NewFerienMusterVFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color NewFerienMusterHFarbe {
            get {
                return ((global::System.Drawing.Color)(this["NewFerienMusterHFarbe"]));
            }
            set {
                this["NewFerienMusterHFarbe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NewFerienChoice {
            get {
                return ((int)(this["NewFerienChoice"]));
            }
            set {
                this["NewFerienChoice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NewFerienMusterMuster {
            get {
                return ((int)(this["NewFerienMusterMuster"]));
            }
            set {
                this["NewFerienMusterMuster"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GoogleExecAsync {
            get {
                return ((bool)(this["GoogleExecAsync"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Shortcuts {
            get {
                return ((string)(this["Shortcuts"]));
            }
            set {
                this["Shortcuts"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FortOnlyChangeSingleItemPerDefault {
            get {
                return ((bool)(this["FortOnlyChangeSingleItemPerDefault"]));
            }
            set {
                this["FortOnlyChangeSingleItemPerDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FortChangeBySearchUseTime {
            get {
                return ((bool)(this["FortChangeBySearchUseTime"]));
            }
            set {
                this["FortChangeBySearchUseTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FortChangeBySearchUseName {
            get {
                return ((bool)(this["FortChangeBySearchUseName"]));
            }
            set {
                this["FortChangeBySearchUseName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FortChangeBySearchUseLocation {
            get {
                return ((bool)(this["FortChangeBySearchUseLocation"]));
            }
            set {
                this["FortChangeBySearchUseLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public int WartungsSplitterDocumentPos {
            get {
                return ((int)(this["WartungsSplitterDocumentPos"]));
            }
            set {
                this["WartungsSplitterDocumentPos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public int WartungsSplitterFieldsPos {
            get {
                return ((int)(this["WartungsSplitterFieldsPos"]));
            }
            set {
                this["WartungsSplitterFieldsPos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".txt;.rtf")]
        public string DocViewerRft {
            get {
                return ((string)(this["DocViewerRft"]));
            }
            set {
                this["DocViewerRft"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".png;.bmp;.jpg;.jpeg")]
        public string DocViewerImg {
            get {
                return ((string)(this["DocViewerImg"]));
            }
            set {
                this["DocViewerImg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DocViewerBrowser {
            get {
                return ((string)(this["DocViewerBrowser"]));
            }
            set {
                this["DocViewerBrowser"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".doc;.docx;.xls;.xlsx")]
        public string DocViewerPreviewHandler {
            get {
                return ((string)(this["DocViewerPreviewHandler"]));
            }
            set {
                this["DocViewerPreviewHandler"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DocViewerTryPreviewForAllTypes {
            get {
                return ((bool)(this["DocViewerTryPreviewForAllTypes"]));
            }
            set {
                this["DocViewerTryPreviewForAllTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public int ProtokollSplitterPos {
            get {
                return ((int)(this["ProtokollSplitterPos"]));
            }
            set {
                this["ProtokollSplitterPos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LegendeCountValues {
            get {
                return ((bool)(this["LegendeCountValues"]));
            }
            set {
                this["LegendeCountValues"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ShowWartungsDataInAnsichten {
            get {
                return ((int)(this["ShowWartungsDataInAnsichten"]));
            }
            set {
                this["ShowWartungsDataInAnsichten"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DocViewerPdfinAdobe {
            get {
                return ((bool)(this["DocViewerPdfinAdobe"]));
            }
            set {
                this["DocViewerPdfinAdobe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WartungsobjectsShowParentName {
            get {
                return ((bool)(this["WartungsobjectsShowParentName"]));
            }
            set {
                this["WartungsobjectsShowParentName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".pdf;.html;.htm;.xml;.xslt")]
        public string DocViewerChrome {
            get {
                return ((string)(this["DocViewerChrome"]));
            }
            set {
                this["DocViewerChrome"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int WartungsObjektDetailsPrintLabelsWidth {
            get {
                return ((int)(this["WartungsObjektDetailsPrintLabelsWidth"]));
            }
            set {
                this["WartungsObjektDetailsPrintLabelsWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int WartungsObjektDetailsLabelsWidth {
            get {
                return ((int)(this["WartungsObjektDetailsLabelsWidth"]));
            }
            set {
                this["WartungsObjektDetailsLabelsWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WartungsObjektInfoPanelShowImgPreview {
            get {
                return ((int)(this["WartungsObjektInfoPanelShowImgPreview"]));
            }
            set {
                this["WartungsObjektInfoPanelShowImgPreview"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WartungsObjektListeSortByNameDefault {
            get {
                return ((bool)(this["WartungsObjektListeSortByNameDefault"]));
            }
            set {
                this["WartungsObjektListeSortByNameDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExpandObjectHierarchy {
            get {
                return ((bool)(this["ExpandObjectHierarchy"]));
            }
            set {
                this["ExpandObjectHierarchy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WartungsObjektlistHideWhenShowingProtokolls {
            get {
                return ((bool)(this["WartungsObjektlistHideWhenShowingProtokolls"]));
            }
            set {
                this["WartungsObjektlistHideWhenShowingProtokolls"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WartungsObjekteShowFielddefinitionTooltips {
            get {
                return ((bool)(this["WartungsObjekteShowFielddefinitionTooltips"]));
            }
            set {
                this["WartungsObjekteShowFielddefinitionTooltips"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font WpInfoDefaultFont {
            get {
                return ((global::System.Drawing.Font)(this["WpInfoDefaultFont"]));
            }
            set {
                this["WpInfoDefaultFont"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 12pt, style=Bold")]
        public global::System.Drawing.Font WpInfoHeader1Font {
            get {
                return ((global::System.Drawing.Font)(this["WpInfoHeader1Font"]));
            }
            set {
                this["WpInfoHeader1Font"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9.75pt, style=Bold")]
        public global::System.Drawing.Font WpInfoHeader2Font {
            get {
                return ((global::System.Drawing.Font)(this["WpInfoHeader2Font"]));
            }
            set {
                this["WpInfoHeader2Font"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://planner-webapi.example/api/")]
        public string ZplOnlineApiBaseUrl {
            get {
                return ((string)(this["ZplOnlineApiBaseUrl"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WartungsObjectListSortOrder {
            get {
                return ((int)(this["WartungsObjectListSortOrder"]));
            }
            set {
                this["WartungsObjectListSortOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WartungsObjectFilterPastYears {
            get {
                return ((int)(this["WartungsObjectFilterPastYears"]));
            }
            set {
                this["WartungsObjectFilterPastYears"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WartungsObjectFilterFutureYears {
            get {
                return ((int)(this["WartungsObjectFilterFutureYears"]));
            }
            set {
                this["WartungsObjectFilterFutureYears"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WartungsObjectDetailsUseFilter {
            get {
                return ((bool)(this["WartungsObjectDetailsUseFilter"]));
            }
            set {
                this["WartungsObjectDetailsUseFilter"] = value;
            }
        }
    }
}
