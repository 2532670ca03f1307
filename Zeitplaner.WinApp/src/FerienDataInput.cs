/*
 * Provides a user control that edits one Ferientermin: name, description, start and end date, and
 * a presentation that is either a plain color or a hatch pattern. Assigning Ferien pushes the
 * object into the controls through ShowData, and reading Ferien pulls the control values back into
 * that same object through LoadData, creating one if none is held. The constructor seeds both
 * choosers and the mode radio buttons from the application settings. The event handlers keep the
 * start date no later than the end date, switch the mode when a chooser is used, and allow the
 * no-background checkbox only in hatch mode.
 */
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Summary description for FerienDataInput.
  /// </summary>
  public class FerienDataInput : UserControl
  {
    /// <summary>
    /// Stays null until Ferien is assigned a non-null value or is read for the first time.
    /// </summary>
    private Ferientermin _ferien = null;

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Ferientermin Ferien
    {
      // Every read overwrites the held object's fields with the current control values, so reading
      // is not side-effect free.
      get
      {
        LoadData();
        return _ferien;
      }
      // Assigning null clears only name and description; dates and presentation keep their
      // previous values.
      set 
      { 
        _ferien = value;
        ShowData();
      }
    }

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label _lblName;
    private System.Windows.Forms.GroupBox _gbPresentation;
    private System.Windows.Forms.CheckBox _cbNoBackColor;
    private HatchChooser _hatchChooser;
    private ColorChooser _colorChooser;
    private System.Windows.Forms.RadioButton _rdHatch;
    private System.Windows.Forms.RadioButton _rdColor;
    private System.Windows.Forms.GroupBox _gbDateSpan;
    private System.Windows.Forms.DateTimePicker _dtpEnde;
    private System.Windows.Forms.DateTimePicker _dtpStart;
    private System.Windows.Forms.Label _lblEnde;
    private System.Windows.Forms.Label _lblStart;
    private System.Windows.Forms.TextBox _tbDescription;
    private System.Windows.Forms.TextBox _tbName;
    private System.Windows.Forms.Label _lblDescription;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
      
    public FerienDataInput() 
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // These defaults show for a new entry; ShowData replaces them when a non-null Ferien is
      // assigned later.
      _colorChooser.Farbe = Properties.Settings.Default.NewFerienFarbe;
      _hatchChooser.ForeColor = Properties.Settings.Default.NewFerienMusterVFarbe;
      _hatchChooser.BackColor = Properties.Settings.Default.NewFerienMusterHFarbe;
      _hatchChooser.HatchNumber = Properties.Settings.Default.NewFerienMusterMuster;
      // A stored choice of 0 selects plain color; any other value selects hatch.
      if (Properties.Settings.Default.NewFerienChoice == 0)
        _rdColor.Checked = true;
      else
        _rdHatch.Checked = true;

    }

    private void ShowData()
    {
      if (_ferien != null)
      {
        _tbName.Text          = _ferien.Name;
        _tbDescription.Text   = _ferien.Description;
        // Start is set before end, and each assignment runs the ValueChanged handlers. For
        // example, with both pickers on 10 Jan and stored dates 1 Feb to 5 Feb, setting start
        // drags end to 1 Feb, then end moves on to 5 Feb.
        _dtpStart.Value       = _ferien.Start;
        _dtpEnde.Value        = _ferien.Ende;
        _rdColor.Checked      = !_ferien.WithHatch;
        _rdHatch.Checked      =  _ferien.WithHatch;
        _hatchChooser.BackColor = _ferien.BackColor;
        _hatchChooser.ForeColor = _ferien.ForeColor;
        _hatchChooser.HatchNumber = _ferien.HatchNumber;
        _colorChooser.BackColor   = _ferien.BackColor;
        _cbNoBackColor.Checked    = _ferien.NoBackColor;
      }
      else
      {
        ShowEmptyData();
      }

      // Called explicitly because assigning an unchanged radio state raises no CheckedChanged.
      EnableDisableControls();
    }

    private void ShowEmptyData()
    {
      _tbName.Text = "";
      _tbDescription.Text = "";
    }

    private void LoadData()
    {
      if (_ferien == null)
        _ferien = new Ferientermin();

      _ferien.Name = _tbName.Text;
      _ferien.Description = _tbDescription.Text;
      _ferien.Start = _dtpStart.Value;
      _ferien.Ende = _dtpEnde.Value;
      _ferien.WithHatch = _rdHatch.Checked;
      // BackColor comes from whichever chooser matches the checked mode, but ForeColor and
      // HatchNumber are always taken from the hatch chooser.
      if (_rdColor.Checked)
      {
        _ferien.BackColor = _colorChooser.BackColor;
      }
      else
      {
        _ferien.BackColor = _hatchChooser.BackColor;
      }
      _ferien.ForeColor = _hatchChooser.ForeColor;
      _ferien.HatchNumber = _hatchChooser.HatchNumber;
      _ferien.NoBackColor = _cbNoBackColor.Checked;
    }

    private void FerienDataInput_Load(object sender, System.EventArgs e)
    {
      Localize();
      _tbName.Focus();

      _colorChooser.ColorChangedByUser += new EventHandler<ColorEventArgs>(_colorChooser_ColorChanged);
      _hatchChooser.HatchStyleChangedByUser += new EventHandler<HatchEventArgs>(_hatchChooser_HatchStyleChanged);
    }

    private void _hatchChooser_HatchStyleChanged(object sender, HatchEventArgs e)
    {
      // Checking the radio raises CheckedChanged, which refreshes the checkbox's enabled state.
      _rdHatch.Checked = true;
    }

    private void _colorChooser_ColorChanged(object sender, ColorEventArgs e)
    {
      _rdColor.Checked = true;
    }

    private void EnableDisableControls()
    {
      // The no-background option only applies to hatch mode, so it is greyed out for plain color.
      _cbNoBackColor.Enabled  = _rdHatch.Checked;
    }

    private void _rdColor_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableDisableControls();
    }

    private void _rdHatch_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableDisableControls();
    }


    #region Localize
    private void Localize()
    {
    }
    #endregion

    private void _dtpStart_ValueChanged(object sender, System.EventArgs e)
    {
      // Keeps start no later than end: with end on 5 Mar, moving start to 8 Mar pulls end to 8
      // Mar. The end handler then finds no violation, so the two handlers do not loop.
      if (_dtpStart.Value > _dtpEnde.Value)
        _dtpEnde.Value = _dtpStart.Value;
    }

    private void _dtpEnde_ValueChanged(object sender, System.EventArgs e)
    {
      if (_dtpEnde.Value < _dtpStart.Value)
        _dtpStart.Value = _dtpEnde.Value;
    }

    public bool CheckData()
    {
      // Only an empty name is rejected; a name of spaces passes. On failure the message is shown
      // and focus returns to the name box before returning false.
      if ((_tbName.Text == null) || (_tbName.Text=="") )
      {
        MessageDialog.ShowMissingNameError(this);
        _tbName.Focus();
        return false;
      }
      else return true;
    }

    #region Component Designer generated code
    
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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      panel1 = new System.Windows.Forms.Panel();
      _lblName = new System.Windows.Forms.Label();
      _gbPresentation = new System.Windows.Forms.GroupBox();
      _cbNoBackColor = new System.Windows.Forms.CheckBox();
      _hatchChooser = new HatchChooser();
      _colorChooser = new ColorChooser();
      _rdHatch = new System.Windows.Forms.RadioButton();
      _rdColor = new System.Windows.Forms.RadioButton();
      _gbDateSpan = new System.Windows.Forms.GroupBox();
      _dtpEnde = new System.Windows.Forms.DateTimePicker();
      _dtpStart = new System.Windows.Forms.DateTimePicker();
      _lblEnde = new System.Windows.Forms.Label();
      _lblStart = new System.Windows.Forms.Label();
      _tbDescription = new System.Windows.Forms.TextBox();
      _tbName = new System.Windows.Forms.TextBox();
      _lblDescription = new System.Windows.Forms.Label();
      panel1.SuspendLayout();
      _gbPresentation.SuspendLayout();
      _gbDateSpan.SuspendLayout();
      SuspendLayout();
      // 
      // panel1
      // 
      panel1.Controls.Add(_lblName);
      panel1.Controls.Add(_gbPresentation);
      panel1.Controls.Add(_gbDateSpan);
      panel1.Controls.Add(_tbDescription);
      panel1.Controls.Add(_tbName);
      panel1.Controls.Add(_lblDescription);
      panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      panel1.Location = new System.Drawing.Point(0, 0);
      panel1.Name = "panel1";
      panel1.Size = new System.Drawing.Size(332, 235);
      panel1.TabIndex = 0;
      // 
      // _lblName
      // 
      _lblName.AutoSize = true;
      _lblName.Location = new System.Drawing.Point(9, 17);
      _lblName.Name = "_lblName";
      _lblName.Size = new System.Drawing.Size(35, 13);
      _lblName.TabIndex = 0;
      _lblName.Text = "Name";
      // 
      // _gbPresentation
      // 
      _gbPresentation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _gbPresentation.Controls.Add(_cbNoBackColor);
      _gbPresentation.Controls.Add(_hatchChooser);
      _gbPresentation.Controls.Add(_colorChooser);
      _gbPresentation.Controls.Add(_rdHatch);
      _gbPresentation.Controls.Add(_rdColor);
      _gbPresentation.Location = new System.Drawing.Point(9, 153);
      _gbPresentation.Name = "_gbPresentation";
      _gbPresentation.Size = new System.Drawing.Size(314, 72);
      _gbPresentation.TabIndex = 5;
      _gbPresentation.TabStop = false;
      _gbPresentation.Text = "Darstellung";
      // 
      // _cbNoBackColor
      // 
      _cbNoBackColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _cbNoBackColor.Location = new System.Drawing.Point(224, 16);
      _cbNoBackColor.Name = "_cbNoBackColor";
      _cbNoBackColor.Size = new System.Drawing.Size(88, 48);
      _cbNoBackColor.TabIndex = 4;
      _cbNoBackColor.Text = "ohne Hinter- grundfarbe";
      _cbNoBackColor.UseVisualStyleBackColor = true;
      // 
      // _hatchChooser
      // 
      _hatchChooser.Cursor = System.Windows.Forms.Cursors.Hand;
      _hatchChooser.Location = new System.Drawing.Point(176, 24);
      _hatchChooser.Name = "_hatchChooser";
      _hatchChooser.Size = new System.Drawing.Size(40, 32);
      _hatchChooser.TabIndex = 3;
      _hatchChooser.HatchStyleChangedByUser += _hatchChooser_HatchStyleChanged;
      // 
      // _colorChooser
      // 
      _colorChooser.BackColor = System.Drawing.Color.Red;
      _colorChooser.Cursor = System.Windows.Forms.Cursors.Hand;
      _colorChooser.Farbe = System.Drawing.Color.Red;
      _colorChooser.Location = new System.Drawing.Point(64, 24);
      _colorChooser.Name = "_colorChooser";
      _colorChooser.Size = new System.Drawing.Size(40, 32);
      _colorChooser.TabIndex = 1;
      _colorChooser.ColorChangedByUser += _colorChooser_ColorChanged;
      // 
      // _rdHatch
      // 
      _rdHatch.AutoSize = true;
      _rdHatch.Location = new System.Drawing.Point(120, 32);
      _rdHatch.Name = "_rdHatch";
      _rdHatch.Size = new System.Drawing.Size(57, 17);
      _rdHatch.TabIndex = 2;
      _rdHatch.TabStop = true;
      _rdHatch.Text = "Muster";
      _rdHatch.UseVisualStyleBackColor = true;
      _rdHatch.CheckedChanged += _rdHatch_CheckedChanged;
      // 
      // _rdColor
      // 
      _rdColor.AutoSize = true;
      _rdColor.Location = new System.Drawing.Point(16, 32);
      _rdColor.Name = "_rdColor";
      _rdColor.Size = new System.Drawing.Size(52, 17);
      _rdColor.TabIndex = 0;
      _rdColor.TabStop = true;
      _rdColor.Text = "Farbe";
      _rdColor.UseVisualStyleBackColor = true;
      _rdColor.CheckedChanged += _rdColor_CheckedChanged;
      // 
      // _gbDateSpan
      // 
      _gbDateSpan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _gbDateSpan.Controls.Add(_dtpEnde);
      _gbDateSpan.Controls.Add(_dtpStart);
      _gbDateSpan.Controls.Add(_lblEnde);
      _gbDateSpan.Controls.Add(_lblStart);
      _gbDateSpan.Location = new System.Drawing.Point(9, 73);
      _gbDateSpan.Name = "_gbDateSpan";
      _gbDateSpan.Size = new System.Drawing.Size(314, 72);
      _gbDateSpan.TabIndex = 4;
      _gbDateSpan.TabStop = false;
      _gbDateSpan.Text = "Zeitraum";
      // 
      // _dtpEnde
      // 
      _dtpEnde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      _dtpEnde.Location = new System.Drawing.Point(136, 40);
      _dtpEnde.Name = "_dtpEnde";
      _dtpEnde.Size = new System.Drawing.Size(96, 20);
      _dtpEnde.TabIndex = 3;
      _dtpEnde.ValueChanged += _dtpEnde_ValueChanged;
      // 
      // _dtpStart
      // 
      _dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      _dtpStart.Location = new System.Drawing.Point(16, 40);
      _dtpStart.Name = "_dtpStart";
      _dtpStart.Size = new System.Drawing.Size(96, 20);
      _dtpStart.TabIndex = 1;
      _dtpStart.ValueChanged += _dtpStart_ValueChanged;
      // 
      // _lblEnde
      // 
      _lblEnde.AutoSize = true;
      _lblEnde.Location = new System.Drawing.Point(136, 24);
      _lblEnde.Name = "_lblEnde";
      _lblEnde.Size = new System.Drawing.Size(32, 13);
      _lblEnde.TabIndex = 2;
      _lblEnde.Text = "Ende";
      // 
      // _lblStart
      // 
      _lblStart.AutoSize = true;
      _lblStart.Location = new System.Drawing.Point(16, 24);
      _lblStart.Name = "_lblStart";
      _lblStart.Size = new System.Drawing.Size(29, 13);
      _lblStart.TabIndex = 0;
      _lblStart.Text = "Start";
      // 
      // _tbDescription
      // 
      _tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _tbDescription.Location = new System.Drawing.Point(89, 41);
      _tbDescription.Name = "_tbDescription";
      _tbDescription.Size = new System.Drawing.Size(234, 20);
      _tbDescription.TabIndex = 3;
      // 
      // _tbName
      // 
      _tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _tbName.Location = new System.Drawing.Point(89, 9);
      _tbName.Name = "_tbName";
      _tbName.Size = new System.Drawing.Size(234, 20);
      _tbName.TabIndex = 1;
      // 
      // _lblDescription
      // 
      _lblDescription.AutoSize = true;
      _lblDescription.Location = new System.Drawing.Point(9, 49);
      _lblDescription.Name = "_lblDescription";
      _lblDescription.Size = new System.Drawing.Size(72, 13);
      _lblDescription.TabIndex = 2;
      _lblDescription.Text = "Beschreibung";
      // 
      // FerienDataInput
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(panel1);
      Name = "FerienDataInput";
      Size = new System.Drawing.Size(332, 235);
      Load += FerienDataInput_Load;
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      _gbPresentation.ResumeLayout(false);
      _gbPresentation.PerformLayout();
      _gbDateSpan.ResumeLayout(false);
      _gbDateSpan.PerformLayout();
      ResumeLayout(false);
    }
    #endregion
  }
}
