/*
 * Event argument types that carry one user choice to their handlers: a view mode for the year
 * view, a plain color, a hatch pattern with its two colors, or a tool. Each constructor stores its
 * value, and the private setters keep it read-only from outside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Welche Farben die Jahresansicht zeigt.
    /// </summary>
    public class AnsichtsArtEventArgs : EventArgs
    {
        public AnsichtsArtEventArgs(FarbAnsichtsArt jahresAnsichtsArt)
        {
            JahresAnsichtsArt = jahresAnsichtsArt;
        }

        public FarbAnsichtsArt JahresAnsichtsArt { get; private set; }
    }

    /// <summary>
    /// Die vom Benutzer gewählte Farbe.
    /// </summary>
    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    /// <summary>
    /// Das vom Benutzer gewählte Muster mit seinen beiden Farben.
    /// </summary>
    public class HatchEventArgs : EventArgs
    {
        /// <summary>
        /// The parameters come in the order back color, fore color, style, which is not the order
        /// of HatchBrush's own constructor (style, fore, back), so callers must match this order.
        /// </summary>
        public HatchEventArgs(Color backColor, Color foreColor, HatchStyle hatch)
        {
            BackColor = backColor;
            ForeColor = foreColor;
            Hatch = hatch;
        }

        public Color BackColor { get; private set; }
        public Color ForeColor { get; private set; }
        public HatchStyle Hatch { get; private set; }
    }

    /// <summary>
    /// Wraps the chosen FarbTool in the same way the other types wrap their single value.
    /// </summary>
    public class FarbToolEventArgs : EventArgs
    {
        public FarbToolEventArgs(FarbTool farbTool)
        {
            FarbTool = farbTool;
        }

        public FarbTool FarbTool { get; private set; }
    }
}
