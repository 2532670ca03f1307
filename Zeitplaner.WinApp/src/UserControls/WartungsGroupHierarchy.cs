/*
 * Shows the maintenance object groups of the data container as a tree through GruppenHierarchie.
 * The base gets each group's parent (SuperItem), its label (Name) and the root text. The event and
 * property below only rename the base's SelectedChanged and Selected.
 */
using System;
using System.ComponentModel;
using Zeitplaner.Business;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp.UserControls
{
    /// <summary>
    /// Baum der Wartungsobjektgruppen; die Wurzel steht für alle Wartungsobjekte (keine Gruppe).
    /// </summary>
    public class WartungsGroupHierarchy : GruppenHierarchie<WartungsObjectGroup>
    {
        public event EventHandler<BaseItemEventArgs<WartungsObjectGroup>> SelectedGroupChanged
        {
            add { SelectedChanged += value; }
            remove { SelectedChanged -= value; }
        }

        public WartungsGroupHierarchy()
            : base(DataContainer.Instance.WartungsObjectGroups, g => g.SuperItem, g => g.Name, "Alle Wartungsobjekte")
        {
        }

        /// <summary>
        /// Hidden so the form designer never writes a selection into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WartungsObjectGroup SelectedGroup
        {
            get { return Selected; }
            set { Selected = value; }
        }
    }
}
