/*
 * A user control that fills itself with one WartungsGroupHierarchy child and exposes that child's
 * selected group and its selection-change event as its own. The child is built in the constructor.
 * Its event is wired only when this control loads, so selection changes raised before Load never
 * reach outside subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.Wartung;
using Zeitplaner.WinApp.UserControls;

namespace Zeitplaner.WinApp
{
    public class ListBarWartungsGroupsContainer : System.Windows.Forms.UserControl, IListBarContainer    {

        public event EventHandler<BaseItemEventArgs<WartungsObjectGroup>> SelectedGroupChanged;
        private WartungsGroupHierarchy wartungsGroupHierarchy1;

        private System.ComponentModel.IContainer components = null;

        public ListBarWartungsGroupsContainer()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden stops the designer from writing the selection into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WartungsObjectGroup SelectedGroup
        {
            get { return this.wartungsGroupHierarchy1.SelectedGroup; }
            set {
                // When the child is missing, the assignment is silently dropped.
                if (this.wartungsGroupHierarchy1 != null)
                {
                    this.wartungsGroupHierarchy1.SelectedGroup = value;
                }
            }
        }

        private void ListBarWartungsGroupsContainer_Load(object sender, EventArgs e)
        {
            // This handler is attached on every Load, and each attachment relays each change once.
            this.wartungsGroupHierarchy1.SelectedGroupChanged += new EventHandler<BaseItemEventArgs<WartungsObjectGroup>>(groupHierarchy_SelectedGroupChanged);
        }

        private void groupHierarchy_SelectedGroupChanged(object sender, BaseItemEventArgs<WartungsObjectGroup> e)
        {
            // The child's sender is passed on unchanged, so subscribers see the hierarchy control
            // rather than this container as sender.
            if (this.SelectedGroupChanged != null) this.SelectedGroupChanged(sender, e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wartungsGroupHierarchy1 = new Zeitplaner.WinApp.UserControls.WartungsGroupHierarchy();
            this.SuspendLayout();
            // 
            // wartungsGroupHierarchy1
            // 
            this.wartungsGroupHierarchy1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wartungsGroupHierarchy1.Location = new System.Drawing.Point(0, 0);
            this.wartungsGroupHierarchy1.Name = "wartungsGroupHierarchy1";
            this.wartungsGroupHierarchy1.Size = new System.Drawing.Size(150, 150);
            this.wartungsGroupHierarchy1.TabIndex = 0;
            // 
            // ListBarWartungsGroupsContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wartungsGroupHierarchy1);
            this.Name = "ListBarWartungsGroupsContainer";
            this.Load += new System.EventHandler(this.ListBarWartungsGroupsContainer_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
