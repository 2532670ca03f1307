/*
 * Builds two navigation-bar sections, "E-Mail" and "Sonstiges", that hold nothing but a heading
 * strip. Both containers get their heading from the shared ListBarHeader.Create factory and are
 * 154 pixels wide. The strip is a panel with a resource background image, and a centred bold label
 * fills it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Bereich "E-Mail" der Navigationsleiste; zeigt nur seine Überschrift.
    /// </summary>
    public class ListBarEmailContainer : UserControl, IListBarContainer
    {
        public ListBarEmailContainer()
        {
            // The header panel docks to the top, so it spans the container's full width whatever
            // size the container is given later.
            Controls.Add(ListBarHeader.Create("E-Mail"));
            Name = "ListBarEmailContainer";
            Size = new Size(154, 300);
        }
    }

    /// <summary>
    /// Bereich "Sonstiges" der Navigationsleiste; zeigt nur seine Überschrift.
    /// </summary>
    public class ListBarOtherContainer : UserControl, IListBarContainer
    {
        public ListBarOtherContainer()
        {
            Controls.Add(ListBarHeader.Create("Sonstiges"));
            Name = "ListBarOtherContainer";
            Size = new Size(154, 300);
        }
    }

    /// <summary>
    /// Überschrift eines Bereichs der Navigationsleiste im Stil der anderen Container.
    /// </summary>
    internal static class ListBarHeader
    {
        /// <summary>
        /// Builds a new panel on every call: a WinForms control can have only one parent, so each
        /// container needs its own heading instance.
        /// </summary>
        internal static Panel Create(string text)
        {
            Label header = new Label();
            header.BackColor = Color.Transparent;
            // The label fills the whole panel, so MiddleCenter alignment centres the text in the
            // 24-pixel strip.
            header.Dock = DockStyle.Fill;
            header.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            header.ForeColor = SystemColors.HighlightText;
            header.Text = text;
            header.TextAlign = ContentAlignment.MiddleCenter;

            Panel panel = new Panel();
            panel.BackgroundImage = Properties.Resources.header;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Controls.Add(header);
            // With top docking only the height of 24 from Size is kept; the width follows the
            // parent.
            panel.Dock = DockStyle.Top;
            panel.Size = new Size(154, 24);
            return panel;
        }
    }
}
