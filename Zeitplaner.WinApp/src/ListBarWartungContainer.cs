/*
 * A side menu of seven clickable labels, each standing for one maintenance list type, plus a
 * header label. Clicking a list label raises ChangeWartungsDataList with its type and then marks
 * that label active. SelectWartungsList and DeselectCurrentDataList let outside code move or clear
 * that mark without raising the event. _activeLabel and _entered are shared state: click and
 * selection code sets the Fixed3D active style, and the hover handlers check for that style so
 * they leave the active label alone. Clicking the header hands panel5 and two heights to
 * ListBar.ShowMoveProgress.
 */
using Zeitplaner.Business;
using Zeitplaner.Business.Wartung;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Side panel of navigation labels. The active label is drawn with a Fixed3D border on gold,
    /// and a hovered label gets a FixedSingle border.
    /// </summary>
    public class ListBarWartungContainer : System.Windows.Forms.UserControl, IListBarContainer
    {
        /// <summary>
        /// Null until the first selection. ResetActiveLabel only restyles this label and keeps the
        /// reference, so after DeselectCurrentDataList it still points to the last label chosen.
        /// </summary>
        private System.Windows.Forms.Label _activeLabel;
        /// <summary>
        /// Raised only by the label click handlers, and before ChangeActiveLabel runs. A handler
        /// that calls SelectWartungsList sets the highlight first, and the click handler then sets
        /// the same label again.
        /// </summary>
        public event System.EventHandler<WartungsListTypeEventArgs> ChangeWartungsDataList;
        private void NotifyChangeWartungsList(WartungsListType wartungsListType)
        {
            // With no subscribers, nothing is raised. The two extra event arguments are always
            // null here.
            if (this.ChangeWartungsDataList != null)
                ChangeWartungsDataList(this, new WartungsListTypeEventArgs(wartungsListType, null, null));
        }
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label _lblTypes;
        private System.Windows.Forms.Label _lblObjects;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label _lblProtokoll;
        private System.Windows.Forms.Label _lblTermine;
        private System.Windows.Forms.Label _lblAufgaben;
        private System.Windows.Forms.Label _lblWorkingTypes;
        private System.Windows.Forms.Label _lblDocumentTypes;
        /// <summary>
        /// Labels currently given a hover border, so that entering another label can clear any
        /// border whose MouseLeave was missed.
        /// </summary>
        private List<System.Windows.Forms.Label> _entered = new List<Label>();

        private System.ComponentModel.IContainer components = null;

        public ListBarWartungContainer()
        {
            // Must run before the text assignment below, because it creates _lblWorkingTypes and
            // every other child control.
            InitializeComponent();
            // Replaces the designer text with the resource string.
            this._lblWorkingTypes.Text = strings.WorkingTypes;
        }

        /// <summary>
        /// The header height is the first argument, and the rest of panel5's designer height is the
        /// second.
        /// </summary>
        private void label7_Click(object sender, EventArgs e)
        {
            // 272 is panel5's designer height. With panel6 at 24 pixels, the second argument is
            // 248.
            ListBar.ShowMoveProgress(this.panel6.Height, 272 - this.panel6.Height, this.panel5);
        }

        /// <summary>
        /// Puts the current active label back to its designer look, LightGray with no border. Does
        /// nothing when no label has been made active yet.
        /// </summary>
        private void ResetActiveLabel()
        {
            if (this._activeLabel != null)
            {
                this._activeLabel.BorderStyle = BorderStyle.None;
                this._activeLabel.BackColor = Color.LightGray;

            }
            
        }

        /// <summary>
        /// newLabel is dereferenced, so it must not be null. Example: with Objects active, clicking
        /// Termine turns Objects LightGray with no border and Termine Gold with Fixed3D.
        /// </summary>
        private void ChangeActiveLabel(Label newLabel)
        {
            // Reset first so the previously active label drops back to LightGray with no border.
            ResetActiveLabel();
            this._activeLabel = newLabel;
            this._activeLabel.BorderStyle = BorderStyle.Fixed3D;
            this._activeLabel.BackColor = Color.Gold;
            // Must leave the hover list. Otherwise the next MouseEnter would set its border to
            // None and wipe the active highlight.
            this._entered.Remove(this._activeLabel);
        }



        /// <summary>
        /// Only moves the highlight and never raises ChangeWartungsDataList. Any unmatched type
        /// clears the highlight.
        /// </summary>
        public void SelectWartungsList(WartungsListType wartungsListType)
        {
            // Each of the seven types maps to its own label, matching the click handlers below.
            if (wartungsListType == WartungsListType.Objects) ChangeActiveLabel(_lblObjects);
            else if (wartungsListType == WartungsListType.Types) ChangeActiveLabel(_lblTypes);
            else if (wartungsListType == WartungsListType.Termine) ChangeActiveLabel(_lblTermine);
            else if (wartungsListType == WartungsListType.Aufgaben) ChangeActiveLabel(_lblAufgaben);
            else if (wartungsListType == WartungsListType.Protokolle) ChangeActiveLabel(_lblProtokoll);
            else if (wartungsListType == WartungsListType.WorkingTypes) ChangeActiveLabel(_lblWorkingTypes);
            else if (wartungsListType == WartungsListType.DocumentTypes) ChangeActiveLabel(_lblDocumentTypes);
            else ResetActiveLabel();
        }

        /// <summary>
        /// Only restores the look of the label. It raises no event and leaves _activeLabel set.
        /// </summary>
        public void DeselectCurrentDataList()
        {
            ResetActiveLabel();
        }


        /// <summary>
        /// All seven list labels share this handler, wired in InitializeComponent. Example: Objects
        /// is hovered and its MouseLeave is lost, then the pointer enters Types. Objects is in
        /// _entered, so its border goes to None, the list is cleared, and Types gets FixedSingle
        /// and is added.
        /// </summary>
        private void _lblDay_MouseEnter(object sender, EventArgs e)
        {
            // Clears every hover border still set before marking the newly entered label.
            foreach (System.Windows.Forms.Label lbl in this._entered)
            {
                // The entered label keeps its border: under Mono each border change recreates its
                // window, which raises Leave and Enter again.
                if (lbl != sender) lbl.BorderStyle = BorderStyle.None;
            }
            // Emptied even when the entered label turns out to be active and is not added back.
            this._entered.Clear();

            Label lbl2 = sender as Label;
            if (lbl2 != null)
            {
                // Fixed3D marks the active label, so hover must not overwrite it.
                if (lbl2.BorderStyle != System.Windows.Forms.BorderStyle.Fixed3D)
                {
                    lbl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    this._entered.Add(lbl2);
                }
            }

        }

        /// <summary>
        /// Does not remove the label from _entered. The next MouseEnter clears any stale entry.
        /// </summary>
        private void _lblDay_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            // A Leave while the pointer is still inside comes from the window being recreated.
            if (lbl != null && !lbl.Bounds.Contains(lbl.Parent.PointToClient(Control.MousePosition)))
            {
                // Leaves the active label's Fixed3D border intact.
                if (lbl.BorderStyle != System.Windows.Forms.BorderStyle.Fixed3D)
                {
                    lbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// A border of None here means the label is neither hovered nor active, because the active
        /// label has Fixed3D.
        /// </summary>
        private void _lblDay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl != null)
            {
                // Restores the hover border if it was cleared while the pointer stayed inside. The
                // Contains check keeps the list free of duplicates.
                if (lbl.BorderStyle == System.Windows.Forms.BorderStyle.None)
                {
                    lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    if (!this._entered.Contains(lbl)) this._entered.Add(lbl);
                }
            }
        }

        /// <summary>
        /// Each click handler notifies listeners first, then moves the highlight.
        /// </summary>
        private void _lblTypes_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.Types);
            ChangeActiveLabel(_lblTypes);
            
        }

        private void _lblObjects_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.Objects);
            ChangeActiveLabel(_lblObjects);
        }

        private void _lblTermine_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.Termine);
            ChangeActiveLabel(_lblTermine);
        }

        private void _lblAufgaben_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.Aufgaben);
            ChangeActiveLabel(_lblAufgaben);
        }

        private void _lblProtokoll_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.Protokolle);
            ChangeActiveLabel(_lblProtokoll);
        }

        private void _lblWorkingTypes_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.WorkingTypes);
            ChangeActiveLabel(_lblWorkingTypes);
        }

        private void _lblDocumentTypes_Click(object sender, EventArgs e)
        {
            NotifyChangeWartungsList(WartungsListType.DocumentTypes);
            ChangeActiveLabel(_lblDocumentTypes);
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
            // Runs whether or not components is null, so the base control still disposes its child
            // controls.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel5 = new System.Windows.Forms.Panel();
            this._lblWorkingTypes = new System.Windows.Forms.Label();
            this._lblAufgaben = new System.Windows.Forms.Label();
            this._lblProtokoll = new System.Windows.Forms.Label();
            this._lblTermine = new System.Windows.Forms.Label();
            this._lblTypes = new System.Windows.Forms.Label();
            this._lblObjects = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this._lblDocumentTypes = new System.Windows.Forms.Label();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._lblDocumentTypes);
            this.panel5.Controls.Add(this._lblWorkingTypes);
            this.panel5.Controls.Add(this._lblAufgaben);
            this.panel5.Controls.Add(this._lblProtokoll);
            this.panel5.Controls.Add(this._lblTermine);
            this.panel5.Controls.Add(this._lblTypes);
            this.panel5.Controls.Add(this._lblObjects);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(150, 272);
            this.panel5.TabIndex = 5;
            // 
            // _lblWorkingTypes
            // 
            this._lblWorkingTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblWorkingTypes.BackColor = System.Drawing.Color.LightGray;
            this._lblWorkingTypes.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblWorkingTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblWorkingTypes.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblWorkingTypes.Location = new System.Drawing.Point(0, 88);
            this._lblWorkingTypes.Name = "_lblWorkingTypes";
            this._lblWorkingTypes.Size = new System.Drawing.Size(150, 31);
            this._lblWorkingTypes.TabIndex = 35;
            this._lblWorkingTypes.Text = "Wartungsarbeitstypen";
            this._lblWorkingTypes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblWorkingTypes.Click += new System.EventHandler(this._lblWorkingTypes_Click);
            this._lblWorkingTypes.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblWorkingTypes.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblWorkingTypes.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // _lblAufgaben
            // 
            this._lblAufgaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblAufgaben.BackColor = System.Drawing.Color.LightGray;
            this._lblAufgaben.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblAufgaben.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAufgaben.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblAufgaben.Location = new System.Drawing.Point(0, 184);
            this._lblAufgaben.Name = "_lblAufgaben";
            this._lblAufgaben.Size = new System.Drawing.Size(150, 31);
            this._lblAufgaben.TabIndex = 34;
            this._lblAufgaben.Text = "Aufgaben";
            this._lblAufgaben.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblAufgaben.Click += new System.EventHandler(this._lblAufgaben_Click);
            this._lblAufgaben.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblAufgaben.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblAufgaben.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // _lblProtokoll
            // 
            this._lblProtokoll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblProtokoll.BackColor = System.Drawing.Color.LightGray;
            this._lblProtokoll.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblProtokoll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProtokoll.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblProtokoll.Location = new System.Drawing.Point(0, 216);
            this._lblProtokoll.Name = "_lblProtokoll";
            this._lblProtokoll.Size = new System.Drawing.Size(150, 31);
            this._lblProtokoll.TabIndex = 33;
            this._lblProtokoll.Text = "Protokolle";
            this._lblProtokoll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblProtokoll.Click += new System.EventHandler(this._lblProtokoll_Click);
            this._lblProtokoll.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblProtokoll.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblProtokoll.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // _lblTermine
            // 
            this._lblTermine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTermine.BackColor = System.Drawing.Color.LightGray;
            this._lblTermine.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblTermine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTermine.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblTermine.Location = new System.Drawing.Point(0, 152);
            this._lblTermine.Name = "_lblTermine";
            this._lblTermine.Size = new System.Drawing.Size(150, 31);
            this._lblTermine.TabIndex = 32;
            this._lblTermine.Text = "Termine";
            this._lblTermine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblTermine.Click += new System.EventHandler(this._lblTermine_Click);
            this._lblTermine.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblTermine.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblTermine.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // _lblTypes
            // 
            this._lblTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTypes.BackColor = System.Drawing.Color.LightGray;
            this._lblTypes.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTypes.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblTypes.Location = new System.Drawing.Point(0, 56);
            this._lblTypes.Name = "_lblTypes";
            this._lblTypes.Size = new System.Drawing.Size(150, 31);
            this._lblTypes.TabIndex = 1;
            this._lblTypes.Text = "Objekttypen";
            this._lblTypes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblTypes.Click += new System.EventHandler(this._lblTypes_Click);
            this._lblTypes.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblTypes.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblTypes.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // _lblObjects
            // 
            this._lblObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblObjects.BackColor = System.Drawing.Color.LightGray;
            this._lblObjects.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblObjects.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblObjects.Location = new System.Drawing.Point(0, 24);
            this._lblObjects.Name = "_lblObjects";
            this._lblObjects.Size = new System.Drawing.Size(150, 31);
            this._lblObjects.TabIndex = 0;
            this._lblObjects.Text = "Objekte";
            this._lblObjects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblObjects.Click += new System.EventHandler(this._lblObjects_Click);
            this._lblObjects.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblObjects.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblObjects.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = Zeitplaner.WinApp.Properties.Resources.header;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(150, 24);
            this.panel6.TabIndex = 31;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 22);
            this.label7.TabIndex = 0;
            this.label7.Text = "Wartungsplaner";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // _lblDocumentTypes
            // 
            this._lblDocumentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblDocumentTypes.BackColor = System.Drawing.Color.LightGray;
            this._lblDocumentTypes.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblDocumentTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDocumentTypes.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblDocumentTypes.Location = new System.Drawing.Point(0, 120);
            this._lblDocumentTypes.Name = "_lblDocumentTypes";
            this._lblDocumentTypes.Size = new System.Drawing.Size(150, 31);
            this._lblDocumentTypes.TabIndex = 36;
            this._lblDocumentTypes.Text = "Dokumenttypen";
            this._lblDocumentTypes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblDocumentTypes.Click += new System.EventHandler(this._lblDocumentTypes_Click);
            this._lblDocumentTypes.MouseEnter += new System.EventHandler(this._lblDay_MouseEnter);
            this._lblDocumentTypes.MouseLeave += new System.EventHandler(this._lblDay_MouseLeave);
            this._lblDocumentTypes.MouseMove += new System.Windows.Forms.MouseEventHandler(this._lblDay_MouseMove);
            // 
            // ListBarWartungContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel5);
            this.Name = "ListBarWartungContainer";
            this.Size = new System.Drawing.Size(150, 310);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
