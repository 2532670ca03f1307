/*
 * Shows the groups of a BaseList as a tree and reports the chosen group to subclasses. The
 * constructor takes one accessor for a group's parent object and one for its display name.
 * LoadData rebuilds all nodes under a fixed root, matching parents by reference and starting from
 * null. The list's DataListChanged event triggers a rebuild, which is moved to the UI thread when
 * needed, and _reloading keeps the restored selection from raising SelectedChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Baum der Gruppen einer Liste des DataContainers: jede Gruppe hängt unter ihrer
    /// übergeordneten Gruppe, die obersten unter einer Wurzel ohne Gruppe. Die Auswahl einer
    /// Gruppe (die Wurzel steht für null) meldet SelectedChanged; jede Änderung der Liste baut den
    /// Baum neu auf und behält die Auswahl.
    /// </summary>
    public class GruppenHierarchie<T> : UserControl where T : BaseItem
    {
        private readonly BaseList<T> _liste;
        private readonly Func<T, object> _superItem;
        private readonly Func<T, string> _name;
        private readonly TreeView _treeView;
        private readonly TreeNode _root;
        /// <summary>
        /// True only while LoadData clears and rebuilds the nodes and restores the selection.
        /// </summary>
        private bool _reloading;

        protected event EventHandler<BaseItemEventArgs<T>> SelectedChanged;

        /// <summary>
        /// The constructor is protected, so only subclasses create a hierarchy and receive
        /// SelectedChanged. LoadData runs before the list subscription, so the first tree shows the
        /// list as it is at construction.
        /// </summary>
        protected GruppenHierarchie(BaseList<T> liste, Func<T, object> superItem, Func<T, string> name, string rootText)
        {
            _liste = liste;
            _superItem = superItem;
            _name = name;
            _treeView = new TreeView();
            _treeView.Dock = DockStyle.Fill;
            _treeView.HideSelection = false;
            _treeView.Name = "_treeView";
            _treeView.AfterSelect += _treeView_AfterSelect;
            _root = new TreeNode(rootText);
            _treeView.Nodes.Add(_root);
            Controls.Add(_treeView);
            Size = new Size(150, 228);

            LoadData();
            _liste.DataListChanged += Liste_DataListChanged;
        }

        /// <summary>
        /// Die gewählte Gruppe, null für die Wurzel.
        /// </summary>
        protected T Selected
        {
            get { return _treeView.SelectedNode == null ? null : _treeView.SelectedNode.Tag as T; }
            // A group that is not found selects the root, and so does null, because the root's Tag
            // is null.
            set { _treeView.SelectedNode = FindNode(_root, value) ?? _root; }
        }

        private static TreeNode FindNode(TreeNode node, T group)
        {
            // Uses reference comparison, so an equal but distinct group object is not found.
            if (ReferenceEquals(node.Tag, group))
                return node;
            foreach (TreeNode sub in node.Nodes)
            {
                TreeNode found = FindNode(sub, group);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void LoadData()
        {
            // The selection is read before the nodes are cleared, because clearing removes the
            // selected node from the tree.
            T selected = Selected;
            _reloading = true;
            _treeView.BeginUpdate();
            _root.Nodes.Clear();
            AddSubNodes(_root, null);
            _root.ExpandAll();
            _treeView.EndUpdate();
            Selected = selected;
            _reloading = false;
        }

        private void AddSubNodes(TreeNode parent, T superItem)
        {
            foreach (T group in _liste)
            {
                // Each call walks the whole list. A group whose parent object is not in the list
                // never gets a node. For example, with A (parent null) and B (parent A), the root
                // gets A and A gets B.
                if (ReferenceEquals(_superItem(group), superItem))
                {
                    TreeNode node = new TreeNode(_name(group));
                    node.Tag = group;
                    AddSubNodes(node, group);
                    parent.Nodes.Add(node);
                }
            }
        }

        private void Liste_DataListChanged(object sender, BaseItemEventArgs<T> e)
        {
            // The event may be raised on another thread; BeginInvoke queues the rebuild on the
            // control's thread.
            if (InvokeRequired)
                BeginInvoke(new Action(LoadData));
            else
                LoadData();
        }

        private void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Das Wiederherstellen der Auswahl beim Neuaufbau ist keine neue Auswahl.
            if (!_reloading)
                SelectedChanged?.Invoke(this, new BaseItemEventArgs<T>(Selected));
        }

        protected override void Dispose(bool disposing)
        {
            // Without this, the list would keep this control reachable and keep rebuilding a
            // disposed tree.
            if (disposing)
                _liste.DataListChanged -= Liste_DataListChanged;
            base.Dispose(disposing);
        }
    }
}
