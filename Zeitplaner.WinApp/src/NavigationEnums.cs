namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Die Ansichten. ListBar.SelectNavigationItem castet gespeicherte ints hierher, deshalb nur
    /// hinten anfügen.
    /// </summary>
    public enum Ansicht
    {
        None,
        JahresAnsicht,
        JahresWandKalender,
        MonatsAnsicht,
        MowoAnsicht,
        WandKalender,
        ZwowoAnsicht,
        WochenAnsicht,
        Arbeitswoche,
        Stundenplan,
        TagesAnsicht,
        DataOverview,
        NotizBrett,
        Terminauflistung,
        PlanungsOverview,
        WeatherInfo,
        TodoOverview,
    }

    /// <summary>
    /// Die Datenlisten und Statistiken; wie Ansicht als int weitergegeben, nur hinten anfügen.
    /// </summary>
    public enum DataListType
    {
        None,
        Terminliste,
        Aufgabenliste,
        Notizliste,
        Todoliste,
        Farbliste,
        Kategorieliste,
        Linkliste,
        MusicFileList,
        Feiertagsliste,
        Ferienliste,
        SpecialDayList,
        NamedayYearList,
        StatFarb,
        StatKat,
        StatCross,
        StatFarbYears,
        StatKatYears,
        SearchData,
    }

    /// <summary>
    /// Listen des Adressbereichs; None heißt keine Liste gewählt.
    /// </summary>
    public enum AddressDataListType
    {
        None,
        AddressBook,
    }

    /// <summary>
    /// Listen des Wartungsplaners.
    /// </summary>
    public enum WartungsListType
    {
        Objects,
        Types,
        Termine,
        Aufgaben,
        Protokolle,
        WorkingTypes,
        DocumentTypes,
    }

    /// <summary>
    /// Die Bereiche der ListBar, in der Reihenfolge ihrer Schaltflächen.
    /// </summary>
    public enum NavigationItem
    {
        Views,
        Data,
        Address,
        Email,
        Other,
        Wartung,
    }
}
