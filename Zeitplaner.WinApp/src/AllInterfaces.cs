/*
 * Declares the interfaces that the application's forms and controls implement, along with one tool
 * enum and two flag enums for toolbar buttons. They hold no state or logic, so any call order or
 * shared state belongs to the implementing classes.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    public interface IColorChooser
    {
        Color Farbe { get;set; }
    }

    public interface ICopyPasteAndSelectable
    {
        void Copy();
        void Paste();
        void Cut();
        void Delete();
        void SelectAll();
        void Undo();
        void Redo();
    }

    public interface IDatenListenFenster
    {
        /// <summary>
        /// The (object, EventArgs) signature matches EventHandler, so an implementer's method can
        /// be subscribed directly to any plain event.
        /// </summary>
        void DatenlisteAktualisieren(object source, EventArgs e);
    }

    public interface IFarbLegend
    {
        event EventHandler<BaseItemEventArgs<Farbe>> SelectedFarbeChanged;
        event EventHandler<FarbToolEventArgs> SelectedFarbToolChanged;

        event EventHandler<BaseItemEventArgs<Farbe>> OnMouseEnterFarbField;
        event EventHandler OnMouseExitFarbField;

        void UpdateDateSpan(DateTime start, DateTime ende);
        void UpdateAnsichtsArt(FarbAnsichtsArt ansichtsArt);
        void SetFarbTool(FarbTool farbtool);
    }

    public interface IEditableDataList
    {
        void EditSelectedData();
    }

    /// <summary>
    /// Extends IEditableDataList, so implementers must also provide EditSelectedData.
    /// </summary>
    public interface IFullEditableDataList:IEditableDataList
    {
        void CreateNewData();
        void DeleteSelectedData();
    }

    public interface IFarbChoiceableAnsicht
    {
        void ChangeFarbwahl(FarbAnsichtsArt farbAnsichtsArt);
        FarbAnsichtsArt CurrentFarbwahl { get; }
        event EventHandler FarbAnsichtChanged;
    }

    public interface IDayDependenDataControl
    {
        DateTime Date { get; set; }
    }

    public interface IDateSpanChooser
    {
        bool ValidInfinite { get; set; }
        DateTime Start { get; set; }
        DateTime Ende { get; set; }
    }

    public enum FarbTool
    {
        Zeiger,
        FarbePlus,
        FarbeMinus,
        FarbeNeu,
        AlleFarbenLoeschen
    }

    /// <summary>
    /// Each member is a distinct power of two, so values combine with bitwise OR; for example Hilfe
    /// | Info is 33, and None (0) selects no button.
    /// </summary>
    [Flags]
    public enum HilfeToolbar
    {
        None = 0,
        Hilfe = 1,
        Index = 2,
        Support = 4 ,
        Update = 8,
        Webseite = 16,
        Info = 32
    }

    /// <summary>
    /// Same power-of-two scheme up to 2048: New | Save | Print gives 1 + 8 + 512 = 521, and a test
    /// such as (value &amp; FileToolbar.Save) != 0 picks out one flag.
    /// </summary>
    [Flags]
    public enum FileToolbar
    {
        None = 0,
        New = 1,
        Open = 2,
        Close=4,
        Save = 8,
        SaveAs = 16,
        OutlookSync = 32,
        ImportIcs = 64,
        ExportIcs = 128,
        PrintPreview = 256,
        Print = 512,
        PrinterSetup = 1024,
        GoogleSyncNow = 2048,
    }

    public interface IAnsichtenFenster
    {
        event EventHandler<AnsichtEventArgs> OpenAnsicht;
        event EventHandler CloseAnsicht;

        void Blaettern(int diff);
        void VorwaertsBlaettern();
        void RueckwaertsBlaettern();
        void MaxVorwaertsBlaettern();
        void MaxRueckwaertsBlaettern();

        void AnsichtPlus();
        void AnsichtMinus();
        void ShowNow();
        void Drucken(PrintDocument document);
        /// <summary>
        /// Returns a delegate with the PrintPage signature, which a caller can attach to a
        /// PrintDocument's PrintPage event.
        /// </summary>
        PrintPageEventHandler DruckVorschau(PrintDocument document);


        /// <summary>
        /// Like DatenlisteAktualisieren, it has the EventHandler shape, so it can serve directly as
        /// an event subscriber.
        /// </summary>
        void AnsichtAktualisieren(object sender, EventArgs e);

        bool CheckForClosing();

        void StopAnyTimer();
        void RestartTimer();
    }
}
