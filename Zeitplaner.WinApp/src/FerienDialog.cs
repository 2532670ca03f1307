/*
 * Implements a dialog that creates or edits one Ferientermin through the embedded FerienDataInput.
 * The parameterless constructor opens it for a new entry; the other constructor switches to edit
 * mode with an existing object. On Load the held object is handed to the input control. When the
 * dialog closes with OK, a failed name check keeps it open; otherwise the edited object is read
 * back, added to the shared data container only if it is new, and change notifications are raised.
 */
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Summary description for FerienDialog.
  /// </summary>
  public class FerienDialog : Form
  {
    private Ferientermin _ferientermin = null;

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Ferientermin Ferientermin
    {
      get { return _ferientermin; }
      set { _ferientermin = value; }
    }

    private OkCancelPanel okCancelPanel1;
    private FerienDataInput _ferienDataInput;
    /// <summary>
    /// Decides in OnClosing whether the entry is added to the list or only updated.
    /// </summary>
    private bool _neu = true;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public FerienDialog()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    public FerienDialog(Ferientermin ferien) : this()
    {
      // Runs after this() has built the controls, so the title set here replaces the designer's
      // title.
      _neu = false;
      _ferientermin = ferien;
      Text = "Ferientermin bearbeiten";
    }

    private void FerienDialog_Load(object sender, EventArgs e)
    {
      okCancelPanel1.HelpBtnClicked += new EventHandler(okCancelPanel1_HelpBtnClicked);
      // For a new entry this is null, so the input control keeps its settings defaults and creates
      // the object when Ferien is first read.
      this._ferienDataInput.Ferien = _ferientermin;
    }
    private void okCancelPanel1_HelpBtnClicked(object sender, EventArgs e)
    {
      Helper.ShowHelp(this, "daten/feriendialog.html");
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // Cancel or the window's close box skips validation and saving.
      if (this.DialogResult == DialogResult.OK)
      {
        if (!_ferienDataInput.CheckData())
        {
          e.Cancel = true;
          _ferienDataInput.Focus();
          return;
        }

        // In edit mode the getter writes into the instance passed to the constructor, so the
        // caller's object changes in place.
        _ferientermin = _ferienDataInput.Ferien;
        if (_neu)
        {
          Data.DataContainer.Instance.Ferientermine.Add(_ferientermin);
        }
        Data.DataContainer.Instance.Ferientermine.NotifyDataListChanged(_ferientermin); ;
        Data.DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
      }
      base.OnClosing(e);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this._ferienDataInput = new Zeitplaner.WinApp.FerienDataInput();
      this.okCancelPanel1 = new Zeitplaner.WinApp.OkCancelPanel();
      this.SuspendLayout();
      // 
      // _ferienDataInput
      // 
      this._ferienDataInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._ferienDataInput.Location = new System.Drawing.Point(0, 0);
      this._ferienDataInput.Name = "_ferienDataInput";
      this._ferienDataInput.Size = new System.Drawing.Size(344, 240);
      this._ferienDataInput.TabIndex = 0;
      // 
      // okCancelPanel1
      // 
      this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.okCancelPanel1.Location = new System.Drawing.Point(0, 244);
      this.okCancelPanel1.Name = "okCancelPanel1";
      this.okCancelPanel1.Size = new System.Drawing.Size(342, 37);
      this.okCancelPanel1.TabIndex = 1;
      // 
      // FerienDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(342, 281);
      this.Controls.Add(this._ferienDataInput);
      this.Controls.Add(this.okCancelPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FerienDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Neuen Ferientermin anlegen";
      this.Load += new System.EventHandler(this.FerienDialog_Load);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
