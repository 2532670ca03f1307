using System;

namespace Zeitplaner.Business.SearchData
{
    /// <summary>
    /// Suchbegriffe der Farbliste; leere Begriffe schränken nicht ein
    /// </summary>
    public class FarbSearchData : EventArgs
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Suchbegriffe der Kategorieliste; leere Begriffe schränken nicht ein
    /// </summary>
    public class KategorieSearchData : EventArgs
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Suchbegriffe der Linkliste; leere Begriffe schränken nicht ein
    /// </summary>
    public class LinkSearchData : EventArgs
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string LinkValue { get; set; }
    }
}
