/*
 * Provides a search bar that sits above a data list. Subclasses call AddField in their
 * constructors to place labelled text boxes from left to right. Every edit in any box calls the
 * subclass's SendSearch, which raises a typed event carrying the current text of all its boxes.
 * ClearSearchData empties every box while it suppresses the per-box reports, then reports the
 * empty search once. The three subclasses differ only in their fields and in the type of search
 * data they send.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business.SearchData;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Suchbereich über einer Datenliste: je Suchbegriff ein Textfeld; jede Eingabe meldet die
    /// Suchbegriffe sofort. Leere Begriffe schränken nicht ein.
    /// </summary>
    public abstract class ListenSuche : UserControl
    {
        /// <summary>
        /// Boxes in the order they were added; their count gives the next field's column and its
        /// tab index.
        /// </summary>
        private readonly List<TextBox> _fields = new List<TextBox>();
        /// <summary>
        /// True only while ClearSearchData empties the boxes, so TextChanged does not report each
        /// partly cleared state.
        /// </summary>
        private bool _clearing;

        protected ListenSuche()
        {
            Label header = new Label();
            header.AutoSize = true;
            header.Font = new Font(Font, FontStyle.Bold);
            header.Location = new Point(8, 6);
            header.Text = "Suchen";
            Controls.Add(header);
            Size = new Size(631, 53);
        }

        /// <summary>
        /// Fügt rechts neben den bisherigen Feldern ein beschriftetes Textfeld an.
        /// </summary>
        protected TextBox AddField(string text)
        {
            // Each field takes a 200-pixel column. The third field (Count 2) puts its label at x =
            // 8 + 2 × 200 = 408 and its box 76 pixels further on, at 484.
            int left = 8 + _fields.Count * 200;
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(left, 30);
            label.Text = text;
            TextBox tb = new TextBox();
            tb.Location = new Point(left + 76, 26);
            tb.Size = new Size(110, 20);
            // Tab order follows the order of the AddField calls, starting at 0.
            tb.TabIndex = _fields.Count;
            tb.TextChanged += Field_TextChanged;
            Controls.Add(label);
            Controls.Add(tb);
            _fields.Add(tb);
            return tb;
        }

        /// <summary>
        /// Leert alle Suchbegriffe und meldet die leere Suche einmal.
        /// </summary>
        public void ClearSearchData()
        {
            // TextChanged fires only for boxes whose text actually changes. Without the flag, two
            // filled boxes would send two searches, and the first would still hold one filled
            // term.
            _clearing = true;
            foreach (TextBox tb in _fields)
                tb.Text = string.Empty;
            _clearing = false;
            // Reported even when every box was already empty, so listeners always get exactly one
            // search after a clear.
            SendSearch();
        }

        /// <summary>
        /// Called after every text change and once per ClearSearchData; implementations read the
        /// boxes directly.
        /// </summary>
        protected abstract void SendSearch();

        private void Field_TextChanged(object sender, EventArgs e)
        {
            if (!_clearing)
                SendSearch();
        }
    }

    public class FarbListenSuche : ListenSuche
    {
        private readonly TextBox _tbName;
        private readonly TextBox _tbDescription;

        public event EventHandler<FarbSearchData> DoFarbSearch;

        public FarbListenSuche()
        {
            // The call order sets column position and tab order: Name first, then Beschreibung.
            _tbName = AddField("Name:");
            _tbDescription = AddField("Beschreibung:");
        }

        protected override void SendSearch()
        {
            // Texts are passed unchanged, empty strings included; nothing is raised when no
            // handler is subscribed.
            DoFarbSearch?.Invoke(this, new FarbSearchData { Name = _tbName.Text, Description = _tbDescription.Text });
        }
    }

    public class KategorieListenSuche : ListenSuche
    {
        private readonly TextBox _tbName;
        private readonly TextBox _tbDescription;

        public event EventHandler<KategorieSearchData> DoKategorieSearch;

        public KategorieListenSuche()
        {
            _tbName = AddField("Name:");
            _tbDescription = AddField("Beschreibung:");
        }

        protected override void SendSearch()
        {
            // Same pattern as the colour search, with its own event argument type.
            DoKategorieSearch?.Invoke(this, new KategorieSearchData { Name = _tbName.Text, Description = _tbDescription.Text });
        }
    }

    public class LinkListenSuche : ListenSuche
    {
        private readonly TextBox _tbName;
        private readonly TextBox _tbDescription;
        private readonly TextBox _tbLinkValue;

        public event EventHandler<LinkSearchData> DoLinkSearch;

        public LinkListenSuche()
        {
            _tbName = AddField("Name:");
            _tbDescription = AddField("Beschreibung:");
            _tbLinkValue = AddField("Link:");
        }

        protected override void SendSearch()
        {
            // The Link field is the third column, at x = 408.
            DoLinkSearch?.Invoke(this, new LinkSearchData { Name = _tbName.Text, Description = _tbDescription.Text, LinkValue = _tbLinkValue.Text });
        }
    }
}
