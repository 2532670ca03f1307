namespace Zeitplaner.WinApp
{
  partial class FortschreibungsDataInput
  {
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.CheckBox _cbFerien;
    private System.Windows.Forms.CheckBox _cbWorkingFreeDay;
    private System.Windows.Forms.DateTimePicker _dtpStart;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox _ddlColor;
    private System.Windows.Forms.Label _lblUserDays;
    private System.Windows.Forms.NumericUpDown _updownUserDays;
    private System.Windows.Forms.CheckBox _cbSundays;
    private System.Windows.Forms.CheckBox _cbSaturdays;
    private System.Windows.Forms.CheckBox _cbWeekends;
    private System.Windows.Forms.CheckBox _cbWorkingDay;
    private System.Windows.Forms.NumericUpDown _updownRepeatTimes;
    private System.Windows.Forms.DateTimePicker _dtpDate;
    private System.Windows.Forms.CheckBox _cbColor;
    private System.Windows.Forms.RadioButton _rdbDate;
    private System.Windows.Forms.RadioButton _rdbRepeat;
    private System.Windows.Forms.Label _lblFortschreibungsArt;
    private System.Windows.Forms.ComboBox _ddlFortschreibungsArt;
    private System.Windows.Forms.Label _lblUserDaysLabel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Label label3;
    private JahresAnsicht jahresAnsicht1;
    private System.Windows.Forms.Button button1;
    private WochenfortDataInput wochenfortDataInput1;
    private System.Windows.Forms.Button _btnParent;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panel1 = new System.Windows.Forms.Panel();
      this.wochenfortDataInput1 = new WochenfortDataInput();
      this.jahresAnsicht1 = new JahresAnsicht();
      this.button1 = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.label2 = new System.Windows.Forms.Label();
      this._lblUserDaysLabel = new System.Windows.Forms.Label();
      this._cbFerien = new System.Windows.Forms.CheckBox();
      this._cbWorkingFreeDay = new System.Windows.Forms.CheckBox();
      this._dtpStart = new System.Windows.Forms.DateTimePicker();
      this.label1 = new System.Windows.Forms.Label();
      this._ddlColor = new System.Windows.Forms.ComboBox();
      this._lblUserDays = new System.Windows.Forms.Label();
      this._updownUserDays = new System.Windows.Forms.NumericUpDown();
      this._cbSundays = new System.Windows.Forms.CheckBox();
      this._cbSaturdays = new System.Windows.Forms.CheckBox();
      this._cbWeekends = new System.Windows.Forms.CheckBox();
      this._cbWorkingDay = new System.Windows.Forms.CheckBox();
      this._updownRepeatTimes = new System.Windows.Forms.NumericUpDown();
      this._dtpDate = new System.Windows.Forms.DateTimePicker();
      this._cbColor = new System.Windows.Forms.CheckBox();
      this._rdbDate = new System.Windows.Forms.RadioButton();
      this._rdbRepeat = new System.Windows.Forms.RadioButton();
      this._lblFortschreibungsArt = new System.Windows.Forms.Label();
      this._ddlFortschreibungsArt = new System.Windows.Forms.ComboBox();
      this._btnParent = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._updownUserDays)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._updownRepeatTimes)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this._btnParent);
      this.panel1.Controls.Add(this.wochenfortDataInput1);
      this.panel1.Controls.Add(this.jahresAnsicht1);
      this.panel1.Controls.Add(this.button1);
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.listBox1);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this._lblUserDaysLabel);
      this.panel1.Controls.Add(this._cbFerien);
      this.panel1.Controls.Add(this._cbWorkingFreeDay);
      this.panel1.Controls.Add(this._dtpStart);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this._ddlColor);
      this.panel1.Controls.Add(this._lblUserDays);
      this.panel1.Controls.Add(this._updownUserDays);
      this.panel1.Controls.Add(this._cbSundays);
      this.panel1.Controls.Add(this._cbSaturdays);
      this.panel1.Controls.Add(this._cbWeekends);
      this.panel1.Controls.Add(this._cbWorkingDay);
      this.panel1.Controls.Add(this._updownRepeatTimes);
      this.panel1.Controls.Add(this._dtpDate);
      this.panel1.Controls.Add(this._cbColor);
      this.panel1.Controls.Add(this._rdbDate);
      this.panel1.Controls.Add(this._rdbRepeat);
      this.panel1.Controls.Add(this._lblFortschreibungsArt);
      this.panel1.Controls.Add(this._ddlFortschreibungsArt);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(441, 329);
      this.panel1.TabIndex = 0;
      // 
      // wochenfortDataInput1
      // 
      this.wochenfortDataInput1.Location = new System.Drawing.Point(344, 120);
      this.wochenfortDataInput1.Name = "wochenfortDataInput1";
      this.wochenfortDataInput1.Size = new System.Drawing.Size(329, 407);
      this.wochenfortDataInput1.TabIndex = 24;
      // 
      // jahresAnsicht1
      // 
      this.jahresAnsicht1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.jahresAnsicht1.BackColor = System.Drawing.Color.FromArgb(216, 213, 252);
      this.jahresAnsicht1.Location = new System.Drawing.Point(432, 8);
      this.jahresAnsicht1.Name = "jahresAnsicht1";
      this.jahresAnsicht1.Size = new System.Drawing.Size(13, 312);
      this.jahresAnsicht1.TabIndex = 23;
      this.jahresAnsicht1.Visible = false;
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(400, 72);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(24, 23);
      this.button1.TabIndex = 22;
      this.button1.Text = ">";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(336, 80);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(35, 13);
      this.label3.TabIndex = 21;
      this.label3.Text = "Tage:";
      // 
      // listBox1
      // 
      this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left)));
      this.listBox1.FormattingEnabled = true;
      this.listBox1.Location = new System.Drawing.Point(336, 96);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new System.Drawing.Size(88, 225);
      this.listBox1.TabIndex = 20;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(208, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(35, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "label2";
      // 
      // _lblUserDaysLabel
      // 
      this._lblUserDaysLabel.AutoSize = true;
      this._lblUserDaysLabel.Location = new System.Drawing.Point(360, 28);
      this._lblUserDaysLabel.Name = "_lblUserDaysLabel";
      this._lblUserDaysLabel.Size = new System.Drawing.Size(32, 13);
      this._lblUserDaysLabel.TabIndex = 4;
      this._lblUserDaysLabel.Text = "Tage";
      // 
      // _cbFerien
      // 
      this._cbFerien.AutoSize = true;
      this._cbFerien.Checked = true;
      this._cbFerien.CheckState = System.Windows.Forms.CheckState.Checked;
      this._cbFerien.Location = new System.Drawing.Point(18, 256);
      this._cbFerien.Name = "_cbFerien";
      this._cbFerien.Size = new System.Drawing.Size(227, 17);
      this._cbFerien.TabIndex = 16;
      this._cbFerien.Text = "Fortschreibung an Ferientagen duchführen";
      this._cbFerien.UseVisualStyleBackColor = true;
      this._cbFerien.CheckedChanged += new System.EventHandler(this._cbFerien_CheckedChanged);
      // 
      // _cbWorkingFreeDay
      // 
      this._cbWorkingFreeDay.AutoSize = true;
      this._cbWorkingFreeDay.Location = new System.Drawing.Point(18, 232);
      this._cbWorkingFreeDay.Name = "_cbWorkingFreeDay";
      this._cbWorkingFreeDay.Size = new System.Drawing.Size(284, 17);
      this._cbWorkingFreeDay.TabIndex = 15;
      this._cbWorkingFreeDay.Text = "Fortschreibung an arbeitsfreien Feiertagen durchführen";
      this._cbWorkingFreeDay.UseVisualStyleBackColor = true;
      this._cbWorkingFreeDay.CheckedChanged += new System.EventHandler(this._cbWorkingFreeDay_CheckedChanged);
      // 
      // _dtpStart
      // 
      this._dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._dtpStart.Location = new System.Drawing.Point(80, 56);
      this._dtpStart.Name = "_dtpStart";
      this._dtpStart.Size = new System.Drawing.Size(96, 20);
      this._dtpStart.TabIndex = 6;
      this._dtpStart.ValueChanged += new System.EventHandler(this._dtpStart_ValueChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(18, 60);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(58, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "Startdatum";
      // 
      // _ddlColor
      // 
      this._ddlColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this._ddlColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._ddlColor.FormattingEnabled = true;
      this._ddlColor.Location = new System.Drawing.Point(34, 176);
      this._ddlColor.MaxDropDownItems = 20;
      this._ddlColor.Name = "_ddlColor";
      this._ddlColor.Size = new System.Drawing.Size(288, 21);
      this._ddlColor.TabIndex = 13;
      this._ddlColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._ddlColor_DrawItem);
      this._ddlColor.SelectedIndexChanged += new System.EventHandler(this._ddlColor_SelectedIndexChanged);
      // 
      // _lblUserDays
      // 
      this._lblUserDays.AutoSize = true;
      this._lblUserDays.Location = new System.Drawing.Point(274, 28);
      this._lblUserDays.Name = "_lblUserDays";
      this._lblUserDays.Size = new System.Drawing.Size(24, 13);
      this._lblUserDays.TabIndex = 2;
      this._lblUserDays.Text = "Alle";
      // 
      // _updownUserDays
      // 
      this._updownUserDays.Location = new System.Drawing.Point(304, 24);
      this._updownUserDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this._updownUserDays.Name = "_updownUserDays";
      this._updownUserDays.Size = new System.Drawing.Size(56, 20);
      this._updownUserDays.TabIndex = 3;
      this._updownUserDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this._updownUserDays.ValueChanged += new System.EventHandler(this._updownUserDays_ValueChanged);
      // 
      // _cbSundays
      // 
      this._cbSundays.AutoSize = true;
      this._cbSundays.Location = new System.Drawing.Point(162, 304);
      this._cbSundays.Name = "_cbSundays";
      this._cbSundays.Size = new System.Drawing.Size(93, 17);
      this._cbSundays.TabIndex = 19;
      this._cbSundays.Text = "an Sonntagen";
      this._cbSundays.UseVisualStyleBackColor = true;
      this._cbSundays.CheckedChanged += new System.EventHandler(this._cbSundays_CheckedChanged);
      // 
      // _cbSaturdays
      // 
      this._cbSaturdays.AutoSize = true;
      this._cbSaturdays.Location = new System.Drawing.Point(34, 304);
      this._cbSaturdays.Name = "_cbSaturdays";
      this._cbSaturdays.Size = new System.Drawing.Size(94, 17);
      this._cbSaturdays.TabIndex = 18;
      this._cbSaturdays.Text = "an Samstagen";
      this._cbSaturdays.UseVisualStyleBackColor = true;
      this._cbSaturdays.CheckedChanged += new System.EventHandler(this._cbSaturdays_CheckedChanged);
      // 
      // _cbWeekends
      // 
      this._cbWeekends.AutoSize = true;
      this._cbWeekends.Location = new System.Drawing.Point(18, 280);
      this._cbWeekends.Name = "_cbWeekends";
      this._cbWeekends.Size = new System.Drawing.Size(245, 17);
      this._cbWeekends.TabIndex = 17;
      this._cbWeekends.Text = "Fortschreibung an Wochenenden durchführen";
      this._cbWeekends.UseVisualStyleBackColor = true;
      this._cbWeekends.CheckedChanged += new System.EventHandler(this._cbWeekends_CheckedChanged);
      // 
      // _cbWorkingDay
      // 
      this._cbWorkingDay.AutoSize = true;
      this._cbWorkingDay.Checked = true;
      this._cbWorkingDay.CheckState = System.Windows.Forms.CheckState.Checked;
      this._cbWorkingDay.Location = new System.Drawing.Point(18, 208);
      this._cbWorkingDay.Name = "_cbWorkingDay";
      this._cbWorkingDay.Size = new System.Drawing.Size(310, 17);
      this._cbWorkingDay.TabIndex = 14;
      this._cbWorkingDay.Text = "Fortschreibung an nicht arbeitsfreien Feiertagen durchführen";
      this._cbWorkingDay.UseVisualStyleBackColor = true;
      this._cbWorkingDay.CheckedChanged += new System.EventHandler(this._cbWorkingDay_CheckedChanged);
      // 
      // _updownRepeatTimes
      // 
      this._updownRepeatTimes.Location = new System.Drawing.Point(210, 116);
      this._updownRepeatTimes.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
      this._updownRepeatTimes.Name = "_updownRepeatTimes";
      this._updownRepeatTimes.Size = new System.Drawing.Size(96, 20);
      this._updownRepeatTimes.TabIndex = 11;
      this._updownRepeatTimes.Value = new decimal(new int[] { 2, 0, 0, 0 });
      this._updownRepeatTimes.ValueChanged += new System.EventHandler(this._updownRepeatTimes_ValueChanged);
      // 
      // _dtpDate
      // 
      this._dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._dtpDate.Location = new System.Drawing.Point(210, 84);
      this._dtpDate.Name = "_dtpDate";
      this._dtpDate.Size = new System.Drawing.Size(96, 20);
      this._dtpDate.TabIndex = 9;
      this._dtpDate.ValueChanged += new System.EventHandler(this._dtpDate_ValueChanged);
      // 
      // _cbColor
      // 
      this._cbColor.AutoSize = true;
      this._cbColor.Location = new System.Drawing.Point(18, 152);
      this._cbColor.Name = "_cbColor";
      this._cbColor.Size = new System.Drawing.Size(305, 17);
      this._cbColor.TabIndex = 12;
      this._cbColor.Text = "Fortschreibung nur bei folgender Farbe in der Jahresansicht";
      this._cbColor.UseVisualStyleBackColor = true;
      this._cbColor.CheckedChanged += new System.EventHandler(this._cbColor_CheckedChanged);
      // 
      // _rdbDate
      // 
      this._rdbDate.AutoSize = true;
      this._rdbDate.Location = new System.Drawing.Point(18, 88);
      this._rdbDate.Name = "_rdbDate";
      this._rdbDate.Size = new System.Drawing.Size(139, 17);
      this._rdbDate.TabIndex = 8;
      this._rdbDate.TabStop = true;
      this._rdbDate.Text = "Bis einschließlich Datum";
      this._rdbDate.UseVisualStyleBackColor = true;
      this._rdbDate.CheckedChanged += new System.EventHandler(this._rdbDate_CheckedChanged);
      // 
      // _rdbRepeat
      // 
      this._rdbRepeat.AutoSize = true;
      this._rdbRepeat.Location = new System.Drawing.Point(18, 120);
      this._rdbRepeat.Name = "_rdbRepeat";
      this._rdbRepeat.Size = new System.Drawing.Size(99, 17);
      this._rdbRepeat.TabIndex = 10;
      this._rdbRepeat.TabStop = true;
      this._rdbRepeat.Text = "Anzahl Einträge";
      this._rdbRepeat.UseVisualStyleBackColor = true;
      this._rdbRepeat.CheckedChanged += new System.EventHandler(this._rdbDate_CheckedChanged);
      // 
      // _lblFortschreibungsArt
      // 
      this._lblFortschreibungsArt.AutoSize = true;
      this._lblFortschreibungsArt.Location = new System.Drawing.Point(10, 8);
      this._lblFortschreibungsArt.Name = "_lblFortschreibungsArt";
      this._lblFortschreibungsArt.Size = new System.Drawing.Size(111, 13);
      this._lblFortschreibungsArt.TabIndex = 0;
      this._lblFortschreibungsArt.Text = "Art der Fortschreibung";
      // 
      // _ddlFortschreibungsArt
      // 
      this._ddlFortschreibungsArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._ddlFortschreibungsArt.FormattingEnabled = true;
      this._ddlFortschreibungsArt.Location = new System.Drawing.Point(10, 24);
      this._ddlFortschreibungsArt.MaxDropDownItems = 10;
      this._ddlFortschreibungsArt.Name = "_ddlFortschreibungsArt";
      this._ddlFortschreibungsArt.Size = new System.Drawing.Size(240, 21);
      this._ddlFortschreibungsArt.TabIndex = 1;
      this._ddlFortschreibungsArt.SelectedIndexChanged += new System.EventHandler(this._ddlFortschreibungsArt_SelectedIndexChanged);
      // 
      // _btnParent
      // 
      this._btnParent.Location = new System.Drawing.Point(368, 0);
      this._btnParent.Name = "_btnParent";
      this._btnParent.Size = new System.Drawing.Size(59, 23);
      this._btnParent.TabIndex = 25;
      this._btnParent.Text = "Parent";
      this._btnParent.UseVisualStyleBackColor = true;
      this._btnParent.Click += new System.EventHandler(this._btnParent_Click);
      // 
      // FortschreibungsDataInput
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Name = "FortschreibungsDataInput";
      this.Size = new System.Drawing.Size(441, 329);
      this.Load += new System.EventHandler(this.FortschreibungsDataInput_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._updownUserDays)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._updownRepeatTimes)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
