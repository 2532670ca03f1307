using System;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Baum mit der Wurzel "verknuepfungen", in dem Knoten per Drag and Drop umgehängt werden.
    /// Gezogen wird ein TreeNode unter DataFormats.Serializable; Ziel des Ablegens ist der beim
    /// Ziehen markierte Knoten (SelectedNode). Abgeleitete Klassen füllen den Baum in LoadData und
    /// werten das Ablegen in TreeView1DragDrop aus.
    /// </summary>
    public class VerknuepfungsHierarchie : UserControl
    {
        protected TreeView treeView1;

        public VerknuepfungsHierarchie()
        {
            treeView1 = new TreeView();
            SuspendLayout();
            treeView1.AllowDrop = true;
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.Name = "treeView1";
            treeView1.Nodes.Add("verknuepfungen", "Verknüpfungen");
            treeView1.ItemDrag += treeView1_ItemDrag;
            treeView1.DragOver += treeView1_DragOver;
            treeView1.DragDrop += treeView1_DragDrop;
            Controls.Add(treeView1);
            Name = "VerknuepfungsHierarchie";
            Size = new Size(200, 300);
            ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                LoadData();
        }

        /// <summary>
        /// Leert die Knoten unter der Wurzel; abgeleitete Klassen füllen sie danach.
        /// </summary>
        protected virtual void LoadData()
        {
            treeView1.Nodes["verknuepfungen"].Nodes.Clear();
        }

        /// <summary>
        /// Ablegen eines Knotens auf dem markierten Knoten. Die Basis kennt keine Daten und nimmt
        /// nichts an; abgeleitete Klassen hängen hier um.
        /// </summary>
        protected virtual void TreeView1DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        protected void ShowErrorMessage(string message)
        {
            MessageDialog.ShowErrorText(this, message);
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Nur Knoten mit Daten lassen sich ziehen, die Wurzeln nicht.
            TreeNode node = e.Item as TreeNode;
            if (node != null && node.Tag != null)
                treeView1.DoDragDrop(new DataObject(DataFormats.Serializable, node), DragDropEffects.Move);
        }

        /// <summary>
        /// Markiert den Knoten unter der Maus; er ist beim Ablegen das Ziel.
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.Serializable))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            TreeNode target = treeView1.GetNodeAt(treeView1.PointToClient(new Point(e.X, e.Y)));
            if (target != null)
                treeView1.SelectedNode = target;
            e.Effect = target != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            TreeView1DragDrop(sender, e);
        }
    }

    /// <summary>
    /// Hierarchie einer Verknüpfungsliste des DataContainers (Farben, Kategorien, Links): jeder
    /// Eintrag hängt unter seinem SuperItem, Einträge ohne SuperItem unter der Wurzel. Ablegen auf
    /// einem Eintrag macht ihn zum SuperItem, Ablegen auf der Wurzel löst den Eintrag. Jede
    /// Änderung der Liste baut den Baum neu auf.
    /// </summary>
    public class VerknuepfungsListenHierarchie<T> : VerknuepfungsHierarchie where T : Verknuepfung
    {
        private static readonly log4net.ILog __logger = log4net.LogManager.GetLogger(typeof(VerknuepfungsListenHierarchie<T>));

        private readonly BaseList<T> _liste;

        protected VerknuepfungsListenHierarchie(BaseList<T> liste, string rootText)
        {
            _liste = liste;
            treeView1.Nodes["verknuepfungen"].Text = rootText;
            _liste.DataListChanged += Liste_DataListChanged;
        }

        private void Liste_DataListChanged(object sender, BaseItemEventArgs<T> e)
        {
            // Die Liste kann auch aus einem anderen Thread melden (Synchronisierung).
            if (InvokeRequired)
                BeginInvoke(new Action(LoadData));
            else
                LoadData();
        }

        protected override void LoadData()
        {
            base.LoadData();
            TreeNode root = treeView1.Nodes["verknuepfungen"];
            AddSubNodes(root, null);
            root.ExpandAll();
        }

        private void AddSubNodes(TreeNode parent, Verknuepfung superItem)
        {
            foreach (T item in _liste)
            {
                if (item.SuperItem == superItem)
                {
                    TreeNode node = new TreeNode(item.Name);
                    node.Tag = item;
                    AddSubNodes(node, item);
                    parent.Nodes.Add(node);
                }
            }
        }

        protected override void TreeView1DragDrop(object sender, DragEventArgs e)
        {
            TreeNode dragged = (TreeNode)e.Data.GetData(DataFormats.Serializable);
            TreeNode target = treeView1.SelectedNode;
            T item = dragged.Tag as T;
            if (item == null || target == null || target == dragged)
                return;
            if (!CurrentZplFileUser.CanEditCurrentFile(this))
                return;

            try
            {
                // Die Wurzel hat keinen Tag: das Ablegen dort löst den Eintrag aus der Hierarchie.
                item.SuperItem = (Verknuepfung)target.Tag;
                __logger.Debug(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "{0} wurde unter {1} eingeordnet.", item, target.Text));
                _liste.NotifyDataListChanged(item);
                DataContainer.Instance.NotifyDataChanged();
            }
            catch (HierarchyCircularReferenceException)
            {
                __logger.Warn(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Zirkuläre Hierarchie für {0} abgelehnt.", item));
                ShowErrorMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "\"{0}\" kann nicht unter einem eigenen Untereintrag eingeordnet werden.", item));
            }
            catch (HierarchyDateSpanException)
            {
                __logger.Warn(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Hierarchie außerhalb der Gültigkeit für {0} abgelehnt.", item));
                ShowErrorMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Die Gültigkeit von \"{0}\" liegt nicht innerhalb der Gültigkeit von \"{1}\". \"{0}\" kann deshalb nicht darunter eingeordnet werden.", item, target.Text));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _liste.DataListChanged -= Liste_DataListChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Hierarchie der Farben.
    /// </summary>
    public class FarbHierarchie : VerknuepfungsListenHierarchie<Farbe>
    {
        public FarbHierarchie()
            : base(DataContainer.Instance.Farben, "Farben")
        {
        }
    }

    /// <summary>
    /// Hierarchie der Kategorien.
    /// </summary>
    public class KategorieHierarchie : VerknuepfungsListenHierarchie<Kategorie>
    {
        public KategorieHierarchie()
            : base(DataContainer.Instance.Kategorien, "Kategorien")
        {
        }
    }

    /// <summary>
    /// Hierarchie der Links.
    /// </summary>
    public class LinkHierarchie : VerknuepfungsListenHierarchie<Link>
    {
        public LinkHierarchie()
            : base(DataContainer.Instance.Links, "Links")
        {
        }
    }
}
