/*
 * A tree control that shows which Zeitplaner colours hang under which Google colours, and lets the
 * user change that by drag and drop. LoadData rebuilds the tree from
 * DataContainer.Instance.Farben, under one root for Google colours and their subtrees and an
 * optional second root for colours with no Google parent. A drop sets or clears the dragged
 * colour's GoogleSuperFarbe and then raises the container's change notifications. The constructor
 * subscribes to the colour list's DataListChanged event so that list changes call ReloadTreeView,
 * and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;
using System.ComponentModel;

namespace Zeitplaner.WinApp
{
    public class GoogleFarbMappingHierarchie : VerknuepfungsHierarchie
    {
        /// <summary>
        /// When false, the "verknuepfungen" root is removed and Google colours are only counted,
        /// never added to the tree.
        /// </summary>
        private bool showGoogleFarben;
        public bool ShowGoogleFarben
        {
            get { return showGoogleFarben; }
            set { showGoogleFarben = value; }
        }
        /// <summary>
        /// When true, a "zpl" root lists colours that are neither Google colours nor have a Google
        /// parent.
        /// </summary>
        private bool showZplFarben;
        public bool ShowZplFarben
        {
            get { return showZplFarben; }
            set { showZplFarben = value; }
        }
        private bool showColorsAsBackground;
        public bool ShowColorsAsBackground
        {
            get { return showColorsAsBackground; }
            set { showColorsAsBackground = value; }
        }


        /// <summary>
        /// Designer container; it stays null unless designer components are added, which Dispose
        /// allows for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GoogleFarbMappingHierarchie()
        {
            InitializeComponent();
            // The container instance outlives this control, so Dispose must remove this handler
            // again.
            DataContainer.Instance.Farben.DataListChanged += new EventHandler<BaseItemEventArgs<Farbe>>(Farben_FarbListeChanged);
            // This expects the base class to have created the "verknuepfungen" root already.
            treeView1.Nodes["verknuepfungen"].Text = "Google Farben mit zugeordneten Zeitplaner Farben";
        }

        private void Farben_FarbListeChanged(object sender, BaseItemEventArgs<Farbe> e)
        {
            ReloadTreeView();
        }


        /// <summary>
        /// Only roots whose flag is set are cleared before LoadData fills them again, so the order
        /// of the flag setters and this call matters.
        /// </summary>
        internal void ReloadTreeView()
        {
            EnsureTreeNodes();

            if (ShowGoogleFarben) { treeView1.Nodes["verknuepfungen"].Nodes.Clear(); }
            if (ShowZplFarben) { treeView1.Nodes["zpl"].Nodes.Clear(); }

            LoadData();
        }

        /// <summary>
        /// This only adds "zpl" and only removes "verknuepfungen"; it never re-adds
        /// "verknuepfungen" or removes "zpl".
        /// </summary>
        private void EnsureTreeNodes()
        {
            if (ShowZplFarben && treeView1.Nodes["zpl"] == null)
                treeView1.Nodes.Add("zpl", "Zeitplaner Farben ohne Google Zuordnung");
            if (!ShowGoogleFarben && treeView1.Nodes["verknuepfungen"] != null)
                treeView1.Nodes["verknuepfungen"].Remove();
        }

        protected override void LoadData()
        {
            EnsureTreeNodes();
            // This is set by any Google colour, even one that is not displayed, and it decides
            // both the hint message and whether the tree is enabled.
            bool anyGoogleColors = false;

            foreach (Farbe f in DataContainer.Instance.Farben)
            {
                if (f.IsGoogleFarbe)
                {
                    TreeNode tn = new TreeNode(f.Name);
                    tn.ImageIndex = 1;
                    tn.Tag = f;
                    Helper.ShowTreeNodeBackground(tn, f.BackColor, ShowColorsAsBackground);
                    if (ShowGoogleFarben)
                    {
                        FindFarbChildren(tn, f);
                        treeView1.Nodes["verknuepfungen"].Nodes.Add(tn);
                    }
                    anyGoogleColors = true;
                }
            }

            if (anyGoogleColors || ShowZplFarben)
            {

                if (ShowZplFarben)
                {
                    foreach (Farbe f in DataContainer.Instance.Farben)
                    {
                        // For example, with G a Google colour, A under G, B under A and C with no
                        // parent, the Google root shows G > A > B and "zpl" shows only C.
                        if (f.GoogleSuperFarbe == null && !f.IsGoogleFarbe)
                        {
                            TreeNode tn = new TreeNode(f.Name);
                            tn.ImageIndex = 1;
                            tn.Tag = f;
                            Helper.ShowTreeNodeBackground(tn, f.BackColor, ShowColorsAsBackground);

                            treeView1.Nodes["zpl"].Nodes.Add(tn);
                        }
                    }

                    treeView1.Nodes["zpl"].ExpandAll();
                }
                if (ShowGoogleFarben)
                {
                    treeView1.Nodes["verknuepfungen"].ExpandAll();
                }
            }
            else
            {
                // The hint appears only when there are no Google colours and the "zpl" list is
                // hidden.
                if (ShowGoogleFarben) ShowErrorMessage("Bitte importieren Sie zuerst Farben von Ihrem Google Kalender. Anschließend können Sie hier Ihre Zeitplaner Farben den Google Farben zuordnen, damit Sie bei der Google Synchronisierung Farbinformationen austauschen können.");
            }

            treeView1.Enabled = anyGoogleColors;

        }

        /// <summary>
        /// Depth-first search over the whole list for each node, so its cost is quadratic in the
        /// number of colours. It ends only if the GoogleSuperFarbe chain has no cycle.
        /// </summary>
        private void FindFarbChildren(TreeNode tn, Farbe f)
        {
            foreach (Farbe f2 in DataContainer.Instance.Farben)
            {
                if (f2.GoogleSuperFarbe == f)
                {
                    TreeNode tn2 = new TreeNode(f2.Name);
                    tn2.ImageIndex = 1;
                    tn2.Tag = f2;
                    Helper.ShowTreeNodeBackground(tn2, f2.BackColor, ShowColorsAsBackground);
                    FindFarbChildren(tn2, f2);

                    tn.Nodes.Add(tn2);
                }
            }
        }

        protected override void TreeView1DragDrop(object sender, DragEventArgs e)
        {
            TreeNode myData = (TreeNode)e.Data.GetData(DataFormats.Serializable);
            // Nodes without a Tag, such as the roots, cannot be dragged into a new position.
            if (myData.Tag != null)
            {
                if (CurrentZplFileUser.CanEditCurrentFile(this))
                {
                    Farbe f = (Farbe)myData.Tag;
                    try
                    {
                        // The drop target is the tree's current selection. A root (Tag null)
                        // clears the parent, and a colour that is not a Google colour is ignored.
                        if (treeView1.SelectedNode.Tag != null)
                        {
                            Farbe f2 = (Farbe)treeView1.SelectedNode.Tag;
                            if (f2.IsGoogleFarbe)
                            {
                                f.GoogleSuperFarbe = f2;
                                __logger.Debug(string.Format(
                                        System.Globalization.CultureInfo.CurrentCulture, "Die Farbe {0} wurde der Farbe {1} untergeordnet.", f.ToString(), f2.ToString()));
                                // If the assignment above throws, these notifications are skipped
                                // and only the error dialog is shown.
                                DataContainer.Instance.Farben.NotifyDataListChanged(f);
                                DataContainer.Instance.NotifyDataChanged();
                            }
                        }
                        else
                        {
                            f.GoogleSuperFarbe = null;
                            __logger.Debug(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "Die Farbe {0} besitzt keine übergeordnete Farbe mehr.", f));
                            DataContainer.Instance.Farben.NotifyDataListChanged(f);
                            DataContainer.Instance.NotifyDataChanged();
                        }
                    }
                    catch (HierarchyCircularReferenceException)
                    {
                        __logger.Warn(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "Es wurde versucht, für die Farbe {0} eine zirkuläre Hierarchie anzulegen.", f.ToString()));
                        MessageDialog.ShowErrorHierarchyCircularReference(null, f);
                    }
                    catch (HierarchyDateSpanException)
                    {
                        __logger.Warn(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "Es wurde versuchte, für die Farbe {0} eine Hierarchie außerhalb der zeitlichen Gültigkeit anzulegen.", f.ToString()));

                        MessageDialog.ShowErrorHierarchyDateSpan(null, f);
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Delegate equality compares target and method, so this new delegate removes the
                // one added in the constructor; otherwise the container would keep this disposed
                // control alive and calling it.
                DataContainer.Instance.Farben.DataListChanged -= new EventHandler<BaseItemEventArgs<Farbe>>(Farben_FarbListeChanged);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.LineColor = System.Drawing.Color.Black;
            this.treeView1.Size = new System.Drawing.Size(353, 300);
            // 
            // GoogleFarbMappingHierarchie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GoogleFarbMappingHierarchie";
            this.Size = new System.Drawing.Size(353, 300);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Debug entries record each changed assignment, and Warn entries record each rejected one.
        /// </summary>
        private static readonly log4net.ILog __logger = log4net.LogManager.GetLogger(typeof(GoogleFarbMappingHierarchie));

    }
}
