/*
 * Shows a colour legend for a date span as a WinForms user control. It builds one FarbFieldLegend
 * for each Farbe in DataContainer.Instance.Farben that is marked for the legend and partly valid
 * in the span, then lays the fields out in columns of colorsPerColumn that can be paged left and
 * right. The Load handler does the first build and subscribes to colour-list, day-data,
 * value-group and options events. Those events, UpdateDateSpan and UpdateAnsichtsArt each trigger
 * a full rebuild through CreateLegendFarbFields. The selected colour lives in _selectedFarbe, is
 * mirrored in _selectedColorField and is announced through SelectedFarbeChanged, while tool
 * buttons and a combo box report the chosen FarbTool and day-colour value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Zeitplaner.Business;
using Zeitplaner.Data;


namespace Zeitplaner.WinApp
{
    public class FarbLegende : UserControl , IFarbLegend
    {

        #region Fields

        /// <summary>
        /// Raised through NotifySelectedFarbeChanged with the current _selectedFarbe, which is null
        /// after the selected colour has been removed from the colour list.
        /// </summary>
        public event EventHandler<BaseItemEventArgs<Farbe>> SelectedFarbeChanged;
        public event EventHandler<FarbToolEventArgs> SelectedFarbToolChanged;

        /// <summary>
        /// Forwarded unchanged from the legend fields, so the sender is the FarbFieldLegend under
        /// the mouse and not this control.
        /// </summary>
        public event EventHandler<BaseItemEventArgs<Farbe>> OnMouseEnterFarbField;
        public event EventHandler OnMouseExitFarbField;
        /// <summary>
        /// Carries a null item when the "kein Wert" entry is chosen, because that entry is a string
        /// and the as-cast in the handler fails.
        /// </summary>
        public event EventHandler<BaseItemEventArgs<TagesfarbenValue>> SelectedTagesfarbenValueChanged;

        private void NotifySelectedFarbeChanged()
        {
            if (SelectedFarbeChanged != null)
                SelectedFarbeChanged(this, new BaseItemEventArgs<Farbe>(_selectedFarbe));
        }

        /// <summary>
        /// The current selection, set by field clicks and by the selected-colour field, and cleared
        /// when the colour no longer exists in DataContainer.Instance.Farben.
        /// </summary>
        private Farbe _selectedFarbe;
        /// <summary>
        /// Null until the first build; it holds the fields currently placed in panel2, which
        /// ClearFarbFields unhooks, removes and disposes.
        /// </summary>
        private List<FarbFieldLegend> _colorFields;

        /// <summary>
        /// Created in code rather than in InitializeComponent and shown only while no colour
        /// qualifies for the legend.
        /// </summary>
        private Label _lblNoColors;
        private Panel panel1;
        private Button _btnNewColor;
        private SelectedFarbField _selectedColorField;
        private Button _btnDeleteAll;
        private Button _btnMinus;
        private Button _btnPlus;
        private Button _btnNeu;
        private Button _btnZeiger;
        private Label label2;
        private Label label1;
        private Panel panel2;
        private Button _btnScrollRight;
        private Button _btnScrollLeft;
        private ImageList imageList1;
        private ToolTip toolTip1;
        private Label label3;
        private ComboBox _ddlTagesfarbenValue;

        //Für's spätere konfigurieren
        int borderLeft = 30;
        /// <summary>
        /// borderTop and borderBottom are subtracted from the control height before the row spacing
        /// is computed in ArrangeLegendFarbFields.
        /// </summary>
        int borderTop = 0;
        int borderBottom = 2;
        int hDistance = 20;//horizontaler Abstand
        /// <summary>
        /// Used as a divisor in the column arithmetic, so a setting of 0 makes the layout and the
        /// scroll checks throw DivideByZeroException.
        /// </summary>
        private int colorsPerColumn = Properties.Settings.Default.LegendColorsPerColumn;
        /// <summary>
        /// Index of the first visible column; the scroll buttons move it, and earlier columns are
        /// hidden and shifted out of the layout.
        /// </summary>
        int startColumn = 0;

        /// <summary>
        /// Part of each row slot left empty: field height is vDist * (1 - 0.3), and the height is
        /// divided by colorsPerColumn - 0.3 so the last row's gap is not reserved.
        /// </summary>
        double faktor = 0.3;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Konstruktor und Eventhandler
        public FarbLegende()
        {
            // Must run first because the label below is added to panel2, which InitializeComponent
            // creates.
            InitializeComponent();


            //************************************************************************************
            //** "Für den in der Jahresansicht dargestellten Zeitraum sind keine Farben definiert.**
            //************************************************************************************
            _lblNoColors = new Label();
            _lblNoColors.AutoSize = true;
            _lblNoColors.Text = "Für den in der Jahresansicht dargestellten Zeitraum sind keine Farben definiert.";
            _lblNoColors.Left = borderLeft;
            _lblNoColors.Top = borderTop;
            // Shares panel2 with the colour fields; CreateLegendFarbFields toggles its visibility.
            panel2.Controls.Add(_lblNoColors);
        }

        private void LegendeJahresAnsicht_Load(object sender, EventArgs e)
        {
            // Builds the fields and fills the chooser before the subscriptions below, so no change
            // event can rebuild a control that has not been loaded yet.
            CreateLegendFarbFields();
            TagesfarbenValuesAnzeigen();
            DataContainer.Instance.Farben.DataListChanged += Farben_FarbListeChanged;
            DataContainer.Instance.Tage.TagesDatenChanged += Tage_TagesDatenChanged;
            DataContainer.Instance.TagesfarbenValueGroups.DataListChanged += TagesfarbenValueGroups_DataListChanged;
            Helper.OptionsChanged += Helper_OptionsChanged;
            _selectedColorField.SelectedFarbeClicked += _selectedColorField_SelectedFarbeClicked;
            // Every resize re-runs the layout, since row spacing depends on the control height.
            this.SizeChanged += new EventHandler(FarbLegende_SizeChanged);
            // The new-colour button is shown only when RegistrationInfo.IsStandardVersion is true.
            _btnNewColor.Visible = RegistrationInfo.IsStandardVersion;
        }


        /// <summary>
        /// Wenn in der Programm-Konfiguration was geändert wird, soll die Ansicht auch aktualisiert werden!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Helper_OptionsChanged(object sender, EventArgs e)
        {
            CreateLegendFarbFields();
        }

        void _selectedColorField_SelectedFarbeClicked(object sender, BaseItemEventArgs<Farbe> e)
        {
            // Clicking the selected-colour field re-announces whatever colour it reports, keeping
            // _selectedFarbe in step with it.
            _selectedFarbe = e.Item;
            NotifySelectedFarbeChanged();
        }

        void Farben_FarbListeChanged(object sender, BaseItemEventArgs<Farbe> e)
        {
            // When the selected colour was removed, the display and the field are cleared and null
            // is announced before the rebuild, so listeners never hold a colour the list no longer
            // contains.
            if (_selectedFarbe != null && !DataContainer.Instance.Farben.Contains(_selectedFarbe))
            {
                _selectedColorField.Farbe = null;
                _selectedFarbe = null;
                NotifySelectedFarbeChanged();
            }
            CreateLegendFarbFields();
        }

        /// <summary>
        /// The counts of the fields depend on the day data, so painting a day rebuilds them.
        /// </summary>
        void Tage_TagesDatenChanged(object sender, DateListEventArgs e)
        {
            CreateLegendFarbFields();
        }

        void TagesfarbenValueGroups_DataListChanged(object sender, BaseItemEventArgs<TagesfarbenValueGroup> e)
        {
            TagesfarbenValuesAnzeigen();
        }

        /// <summary>
        /// Fills the chooser with the defined day-colour values after a "no value" entry. A value
        /// still defined stays selected, else "no value" is selected.
        /// </summary>
        private void TagesfarbenValuesAnzeigen()
        {
            // Kept before Clear, which drops the selection along with the items.
            object auswahl = _ddlTagesfarbenValue.SelectedItem;
            _ddlTagesfarbenValue.Items.Clear();
            // Index 0 is always this string entry, which the fallback below selects.
            _ddlTagesfarbenValue.Items.Add("kein Wert");
            foreach (TagesfarbenValueGroup group in DataContainer.Instance.TagesfarbenValueGroups)
                foreach (TagesfarbenValue value in group.TagesfarbenValues)
                    _ddlTagesfarbenValue.Items.Add(value);
            // Contains compares by Equals, so a value object that was recreated in the groups may
            // not match the saved one, and then "kein Wert" is selected.
            _ddlTagesfarbenValue.SelectedItem = auswahl != null && _ddlTagesfarbenValue.Items.Contains(auswahl) ? auswahl : _ddlTagesfarbenValue.Items[0];
        }

        private void _ddlTagesfarbenValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedTagesfarbenValueChanged != null)
                SelectedTagesfarbenValueChanged(this, new BaseItemEventArgs<TagesfarbenValue>(_ddlTagesfarbenValue.SelectedItem as TagesfarbenValue));
        }
        #endregion

        #region Eigenschaften

        /// <summary>
        /// The default span is the current calendar year, from January 1 to December 31, until
        /// UpdateDateSpan is called.
        /// </summary>
        private DateTime _start = new DateTime(DateTime.Now.Year, 1, 1);
        private DateTime _ende = new DateTime(DateTime.Now.Year, 12, 31);

        public void UpdateDateSpan(DateTime start, DateTime ende)
        {
            _start = start;
            _ende = ende;
            // Rebuilds because which colours qualify depends on IsPartialValid over the new span.
            CreateLegendFarbFields();
        }

        /// <summary>
        /// Passed to each new FarbFieldLegend; changing it rebuilds all fields.
        /// </summary>
        private FarbAnsichtsArt _jahresAnsichtsArt = FarbAnsichtsArt.ManuelleFarben;

        public void UpdateAnsichtsArt(FarbAnsichtsArt ansichtsArt)
        {
            _jahresAnsichtsArt = ansichtsArt;
            CreateLegendFarbFields();
        }

        #endregion




        #region Methoden

        /// <summary>
        /// Unhooks the three handlers before disposing each field, so a discarded field cannot
        /// still raise events into this control.
        /// </summary>
        private void ClearFarbFields()
        {
            //Alle Farbfelder wieder löschen
            if (_colorFields != null)
            {
                FarbFieldLegend farbfield;

                foreach (Control ctrl in _colorFields)
                {
                    farbfield = (FarbFieldLegend)ctrl;

                    farbfield.FarbFieldSelected -= new EventHandler<BaseItemEventArgs<Farbe>>(FarbFieldSelected);
                    farbfield.OnMouseEnterFarbField -= new EventHandler<BaseItemEventArgs<Farbe>>(colorField_MouseEnter);
                    farbfield.OnMouseExitFarbField -= new EventHandler(colorField_MouseLeave);

                    panel2.Controls.Remove(ctrl);
                    ctrl.Dispose();
                }

                _colorFields.Clear();
            }
        }

        #region Neue Farbfelder erzeugen und versorgen bzw selektiertes Farbfeld erzeugen.
        private void CreateLegendFarbFields()
        {
          
            // Layout is suspended while fields are added in bulk; ResumeLayout(false) below does
            // not force an immediate layout pass, since positions are set by hand.
            SuspendLayout();
            ClearFarbFields();
            // A fresh list each build; ClearFarbFields has already emptied and disposed the old
            // fields.
            _colorFields = new List<FarbFieldLegend>();



            #region Rest erzeugen und einrichten
            foreach (Farbe farbe in DataContainer.Instance.Farben)
            {
                //Prüfen ob die FarbLegende als angezeigt markiert ist.
                if (farbe.ShowInLegend && farbe.IsPartialValid(_start, _ende))
                {
                    //Prüfen ob alle Farben angezeigt werden sollen oder nur
                    //diejenigen, die keine Unterfarben haben.
                    if (Properties.Settings.Default.LegendShowOnlyFarbenWithoutSubFarben == true)
                    {
                        //Nur Farben ohne Unterfarben werden angezeigt.
                        if (FarbeHasSubItems(farbe))
                        {
                            continue;
                        }
                    }

                    //Ansonsten Farben ohne Unterfarben oder alle Farben anzeigen.
                    FarbFieldLegend legendField = new FarbFieldLegend(farbe, _start, _ende, _jahresAnsichtsArt);


                    // Each field's events are relayed: a click selects its colour and hover is
                    // forwarded to this control's listeners.
                    legendField.FarbFieldSelected += new EventHandler<BaseItemEventArgs<Farbe>>(FarbFieldSelected);

                    legendField.OnMouseEnterFarbField += new EventHandler<BaseItemEventArgs<Farbe>>(colorField_MouseEnter);
                    legendField.OnMouseExitFarbField += new EventHandler(colorField_MouseLeave);



                    // Added with default bounds; ArrangeLegendFarbFields sets position and size
                    // afterwards.
                    panel2.Controls.Add(legendField);
                    _colorFields.Add(legendField);
                }

            }
            #endregion

            //Anzeige verwalten oder Label anzeigen: "Für den in der Jahresansicht dargestellten Zeitraum sind keine Farben definiert."
            if (_colorFields.Count > 0)
            {
                _lblNoColors.Visible = false;
                _btnScrollLeft.Visible = true;
                _btnScrollRight.Visible = true;
                // The scroll buttons are set visible just above, then ArrangeLegendFarbFields
                // re-checks them against startColumn and the column count.
                ArrangeLegendFarbFields();
            }
            else
            {
                // With no qualifying colour only the label is shown and both scroll buttons are
                // hidden.
                _lblNoColors.Visible = true;
                _btnScrollLeft.Visible = false;
                _btnScrollRight.Visible = false;
            }
            ResumeLayout(false);
          
        }

        /// <summary>
        /// Scans the whole colour list for another colour whose SuperItem is this one; only direct
        /// children count, and each call is linear in the list size.
        /// </summary>
        private bool FarbeHasSubItems(Farbe farbe)
        {
            foreach (Farbe item in DataContainer.Instance.Farben)
            {
                if (item != farbe && item.SuperItem != null && item.SuperItem == farbe)
                    return true;
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Relays with the original sender and arguments.
        /// </summary>
        private void colorField_MouseLeave(object sender, EventArgs e)
        {
            if (OnMouseExitFarbField != null)
                OnMouseExitFarbField(sender, e);
        }

        private void colorField_MouseEnter(object sender, BaseItemEventArgs<Farbe> e)
        {
            if (OnMouseEnterFarbField != null)
                OnMouseEnterFarbField(sender, e);
        }



        /// <summary>
        /// Farben innerhalb der Farblegende anordnen.
        /// </summary>
        private void ArrangeLegendFarbFields()
        {
            // Returns early while there are no fields, because SizeChanged can
            // fire before the first build or after an empty one.
            if (_colorFields == null || _colorFields.Count == 0) return;

            // Example for 10 fields and 4 per column: field 6 has count 6, so curCol = 5 / 4 = 1
            // and curRow = 5 % 4 = 1.
            int farbenAnzahl = _colorFields.Count;//Anzahl aller Farbfelder
            int curCol = 0;//Aktuelle Spalte 
            int curRow = 0;//Aktuelle Zeile
            int colsCount = (farbenAnzahl - 1) / this.colorsPerColumn + 1;//Spaltenanzahl der Legende

            int count = 0;//Hilfe für Schleife

            int wMinDist = Properties.Settings.Default.LegendMinDist; //Mindestfarbfeldbreite (bei 3pt-Schrift kann nur noch gekürzt dargestellt werden)
            _btnScrollLeft.Visible = true;
            _btnScrollRight.Visible = true;
            // Example: Height 177, borderTop 0, borderBottom 2, 4 per column gives 175 / 3.7 ≈
            // 47.3, rounded to 47; fields are Convert.ToInt32(47 * 0.7) = 33 high, and the fourth
            // row ends at 3 * 47 + 33 = 174.
            int vDist = Convert.ToInt32((this.Height - borderTop - borderBottom) / (colorsPerColumn - faktor)); //vertikaler Abstand = Legendenhöhe mit Rändern geteilt durch (Farbenanzahl Höhe - 1/3 Farbfeld Höhe)

            //Farbfelder Dimensionieren und Positionieren
            int curLeft = 0;
            int curTop = 0;
            foreach (FarbFieldLegend colorField in _colorFields)
            {
                count++;
                curCol = (count - 1) / colorsPerColumn;
                curRow = (count - 1) % colorsPerColumn;

                // Columns left of startColumn are hidden; columns to the right stay visible and
                // may extend past the right edge of panel2.
                if (curCol < startColumn)
                    colorField.Visible = false;
                else
                    colorField.Visible = true;

                // Shifts every column left by startColumn slots; with startColumn 1, a field in
                // column 2 sits at 30 + 1 * (wMinDist + 20).
                curLeft = borderLeft + (curCol - startColumn) * (wMinDist + hDistance);
                curTop = borderTop + curRow * vDist;
                colorField.Left = curLeft;
                colorField.Top = curTop;
                colorField.Width = wMinDist;
                colorField.Height = Convert.ToInt32(vDist * (1 - faktor));
            }

            // Overrides the visibility set at the start of this method, so each scroll button
            // shows only when paging in its direction is possible.
            CheckStartColButton();
            CheckEndColButton();
        }

        /// <summary>
        /// Selektierte Farbe in der Historyvorschau gesetzt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FarbFieldSelected(object sender, BaseItemEventArgs<Farbe> e)
        {
            // Field clicks update both the stored selection and the selected-colour display before
            // listeners are told.
            _selectedFarbe = e.Item;
            _selectedColorField.Farbe = e.Item;
            NotifySelectedFarbeChanged();
        }

        /// <summary>
        /// Handelt die Farb-Buttons ab. Es darf nur ein werkzeug ausgewählt sein. Sonst poppen wieder alle raus und 
        /// der angegklickte kommt flach.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnFarbTool_Click(object sender, EventArgs e)
        {
            // All five tool buttons pop up first, so exactly one of them ends up flat.
            _btnZeiger.FlatStyle = FlatStyle.Popup;
            _btnNeu.FlatStyle = FlatStyle.Popup;
            _btnPlus.FlatStyle = FlatStyle.Popup;
            _btnMinus.FlatStyle = FlatStyle.Popup;
            _btnDeleteAll.FlatStyle = FlatStyle.Popup;

            ((Button)sender).FlatStyle = FlatStyle.Flat;
            // A sender that matches none of the five buttons throws instead of reporting a tool.
            FarbTool farbTool = FarbTool.Zeiger;

            if (sender == _btnZeiger)
                farbTool = FarbTool.Zeiger;
            else if (sender == _btnNeu)
                farbTool = FarbTool.FarbeNeu;
            else if (sender == _btnPlus)
                farbTool = FarbTool.FarbePlus;
            else if (sender == _btnMinus)
                farbTool = FarbTool.FarbeMinus;
            else if (sender == _btnDeleteAll)
                farbTool = FarbTool.AlleFarbenLoeschen;
            else
                throw new ArgumentException("In der Legende wurde ein ToolButton angeklickt, der gar nicht existiert.");

            if (SelectedFarbToolChanged != null)
            {
                SelectedFarbToolChanged(this, new FarbToolEventArgs(farbTool));
            }
        }


        /// <summary>
        /// Sets the same flat/popup state as a click but raises no SelectedFarbToolChanged, so
        /// callers can mirror a tool chosen elsewhere without an event loop; a value matching no
        /// button leaves all popped up.
        /// </summary>
        public void SetFarbTool(FarbTool farbtool)
        {
            _btnZeiger.FlatStyle = FlatStyle.Popup;
            _btnNeu.FlatStyle = FlatStyle.Popup;
            _btnPlus.FlatStyle = FlatStyle.Popup;
            _btnMinus.FlatStyle = FlatStyle.Popup;
            _btnDeleteAll.FlatStyle = FlatStyle.Popup;
            Button button = null;
            if (farbtool == FarbTool.Zeiger)
                button = _btnZeiger;
            else if (farbtool == FarbTool.FarbeNeu)
                button = _btnNeu;
            else if (farbtool == FarbTool.FarbePlus)
                button = _btnPlus;
            else if (farbtool == FarbTool.FarbeMinus)
                button = _btnMinus;
            else if (farbtool == FarbTool.AlleFarbenLoeschen)
                button = _btnDeleteAll;

            if (button != null)
            {
                button.FlatStyle = FlatStyle.Flat;
                button.Focus();
            }
        }

        #endregion

        private void FarbLegende_SizeChanged(object sender, EventArgs e)
        {
            ArrangeLegendFarbFields();
        }



        private void _btnNewColor_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed right after it closes.
            FarbDialog dialog = new FarbDialog();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void _btnScrollLeft_Click(object sender, EventArgs e)
        {
            // Stops at the first column; the left button is hidden once startColumn is back at 0.
            if (startColumn > 0)
            {
                startColumn--;
                ArrangeLegendFarbFields();
            }
            CheckStartColButton();
        }

        private void _btnScrollRight_Click(object sender, EventArgs e)
        {
            // (Count - 1) / colorsPerColumn is the last column's index; with 10 fields and 4 per
            // column it is 2, so paging right stops at startColumn 2.
            if ((_colorFields.Count - 1) / colorsPerColumn > startColumn)
            {
                startColumn++;
                ArrangeLegendFarbFields();
            }
            CheckEndColButton();
        }

        /// <summary>
        /// Shows the left button only while columns are hidden on the left.
        /// </summary>
        private void CheckStartColButton()
        {
            if (startColumn > 0)
            {
                _btnScrollLeft.Visible = true;
            }
            else
                _btnScrollLeft.Visible = false;
        }

        /// <summary>
        /// Shows the right button only while startColumn is below the last column index, using the
        /// same formula as the scroll handler.
        /// </summary>
        private void CheckEndColButton()
        {
            if ((_colorFields.Count - 1) / colorsPerColumn > startColumn)
            {
                _btnScrollRight.Visible = true;
            }
            else
                _btnScrollRight.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // These sources live beyond this control, so their subscriptions are removed on every
            // Dispose call, whatever the disposing flag; removing a handler that was never added
            // has no effect.
            DataContainer.Instance.Farben.DataListChanged -= Farben_FarbListeChanged;
            DataContainer.Instance.Tage.TagesDatenChanged -= Tage_TagesDatenChanged;
            DataContainer.Instance.TagesfarbenValueGroups.DataListChanged -= TagesfarbenValueGroups_DataListChanged;
            Helper.OptionsChanged -= Helper_OptionsChanged;
            _selectedColorField.SelectedFarbeClicked -= _selectedColorField_SelectedFarbeClicked;

            // Also unhooks and disposes the generated legend fields.
            ClearFarbFields();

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FarbLegende));
            this.panel1 = new System.Windows.Forms.Panel();
            this._btnNewColor = new System.Windows.Forms.Button();
            this._selectedColorField = new Zeitplaner.WinApp.SelectedFarbField();
            this._btnDeleteAll = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._btnMinus = new System.Windows.Forms.Button();
            this._btnPlus = new System.Windows.Forms.Button();
            this._btnNeu = new System.Windows.Forms.Button();
            this._btnZeiger = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this._btnScrollRight = new System.Windows.Forms.Button();
            this._btnScrollLeft = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this._ddlTagesfarbenValue = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._btnNewColor);
            this.panel1.Controls.Add(this._selectedColorField);
            this.panel1.Controls.Add(this._btnDeleteAll);
            this.panel1.Controls.Add(this._btnMinus);
            this.panel1.Controls.Add(this._btnPlus);
            this.panel1.Controls.Add(this._btnNeu);
            this.panel1.Controls.Add(this._btnZeiger);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this._ddlTagesfarbenValue);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 177);
            this.panel1.TabIndex = 0;
            // 
            // _btnNewColor
            // 
            this._btnNewColor.Location = new System.Drawing.Point(8, 104);
            this._btnNewColor.Name = "_btnNewColor";
            this._btnNewColor.Size = new System.Drawing.Size(120, 23);
            this._btnNewColor.TabIndex = 8;
            this._btnNewColor.Text = "Neue Farbe anlegen";
            this._btnNewColor.UseVisualStyleBackColor = true;
            this._btnNewColor.Click += new System.EventHandler(this._btnNewColor_Click);
            // 
            // _selectedColorField
            // 
            this._selectedColorField.BackColor = System.Drawing.Color.White;
            this._selectedColorField.Cursor = System.Windows.Forms.Cursors.Hand;
            this._selectedColorField.Location = new System.Drawing.Point(8, 64);
            this._selectedColorField.Name = "_selectedColorField";
            this._selectedColorField.Size = new System.Drawing.Size(136, 32);
            this._selectedColorField.TabIndex = 7;
            // 
            // _btnDeleteAll
            // 
            this._btnDeleteAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnDeleteAll.ImageIndex = 4;
            this._btnDeleteAll.ImageList = this.imageList1;
            this._btnDeleteAll.Location = new System.Drawing.Point(112, 16);
            this._btnDeleteAll.Name = "_btnDeleteAll";
            this._btnDeleteAll.Size = new System.Drawing.Size(25, 25);
            this._btnDeleteAll.TabIndex = 5;
            this.toolTip1.SetToolTip(this._btnDeleteAll, "Löscht alle Farben eines Tages.");
            this._btnDeleteAll.UseVisualStyleBackColor = true;
            this._btnDeleteAll.Click += new System.EventHandler(this._btnFarbTool_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "zeiger.bmp");
            this.imageList1.Images.SetKeyName(1, "neu.bmp");
            this.imageList1.Images.SetKeyName(2, "plus.bmp");
            this.imageList1.Images.SetKeyName(3, "minus.bmp");
            this.imageList1.Images.SetKeyName(4, "loeschen.bmp");
            // 
            // _btnMinus
            // 
            this._btnMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnMinus.ImageIndex = 3;
            this._btnMinus.ImageList = this.imageList1;
            this._btnMinus.Location = new System.Drawing.Point(86, 16);
            this._btnMinus.Name = "_btnMinus";
            this._btnMinus.Size = new System.Drawing.Size(25, 25);
            this._btnMinus.TabIndex = 4;
            this.toolTip1.SetToolTip(this._btnMinus, "Löscht nur die ausgewählte Farbe an einem Tag.");
            this._btnMinus.UseVisualStyleBackColor = true;
            this._btnMinus.Click += new System.EventHandler(this._btnFarbTool_Click);
            // 
            // _btnPlus
            // 
            this._btnPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPlus.ImageIndex = 2;
            this._btnPlus.ImageList = this.imageList1;
            this._btnPlus.Location = new System.Drawing.Point(60, 16);
            this._btnPlus.Name = "_btnPlus";
            this._btnPlus.Size = new System.Drawing.Size(25, 25);
            this._btnPlus.TabIndex = 3;
            this.toolTip1.SetToolTip(this._btnPlus, "Fügt die ausgewählte Farbe als weitere Farbe einem Tag hinzu.");
            this._btnPlus.UseVisualStyleBackColor = true;
            this._btnPlus.Click += new System.EventHandler(this._btnFarbTool_Click);
            // 
            // _btnNeu
            // 
            this._btnNeu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnNeu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnNeu.ImageIndex = 1;
            this._btnNeu.ImageList = this.imageList1;
            this._btnNeu.Location = new System.Drawing.Point(34, 16);
            this._btnNeu.Name = "_btnNeu";
            this._btnNeu.Size = new System.Drawing.Size(25, 25);
            this._btnNeu.TabIndex = 2;
            this.toolTip1.SetToolTip(this._btnNeu, "Überschreibt Tage mit der ausgewählten Farbe.");
            this._btnNeu.UseVisualStyleBackColor = true;
            this._btnNeu.Click += new System.EventHandler(this._btnFarbTool_Click);
            // 
            // _btnZeiger
            // 
            this._btnZeiger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btnZeiger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnZeiger.ImageIndex = 0;
            this._btnZeiger.ImageList = this.imageList1;
            this._btnZeiger.Location = new System.Drawing.Point(8, 16);
            this._btnZeiger.Name = "_btnZeiger";
            this._btnZeiger.Size = new System.Drawing.Size(25, 25);
            this._btnZeiger.TabIndex = 1;
            this.toolTip1.SetToolTip(this._btnZeiger, "Keine Farbänderungen. Bietet eine Zoomfunktion.");
            this._btnZeiger.UseVisualStyleBackColor = true;
            this._btnZeiger.Click += new System.EventHandler(this._btnFarbTool_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Farbwerkzeug:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Ausgewählte Farbe:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(152, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Tagesfarbwert:";
            // 
            // _ddlTagesfarbenValue
            // 
            this._ddlTagesfarbenValue.DisplayMember = "Name";
            this._ddlTagesfarbenValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ddlTagesfarbenValue.Location = new System.Drawing.Point(152, 64);
            this._ddlTagesfarbenValue.Name = "_ddlTagesfarbenValue";
            this._ddlTagesfarbenValue.Size = new System.Drawing.Size(136, 21);
            this._ddlTagesfarbenValue.TabIndex = 10;
            this.toolTip1.SetToolTip(this._ddlTagesfarbenValue, "Wert, den die Farbwerkzeuge neuen Tagesfarben geben (Tagesfarbwerte definieren).");
            this._ddlTagesfarbenValue.SelectedIndexChanged += new System.EventHandler(this._ddlTagesfarbenValue_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._btnScrollRight);
            this.panel2.Controls.Add(this._btnScrollLeft);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(156, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(172, 177);
            this.panel2.TabIndex = 13;
            // 
            // _btnScrollRight
            // 
            this._btnScrollRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnScrollRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnScrollRight.Location = new System.Drawing.Point(156, 0);
            this._btnScrollRight.Name = "_btnScrollRight";
            this._btnScrollRight.Size = new System.Drawing.Size(16, 177);
            this._btnScrollRight.TabIndex = 1;
            this._btnScrollRight.Text = ">";
            this.toolTip1.SetToolTip(this._btnScrollRight, "Blättert eine Spalte nach rechts.");
            this._btnScrollRight.UseVisualStyleBackColor = true;
            this._btnScrollRight.Click += new System.EventHandler(this._btnScrollRight_Click);
            // 
            // _btnScrollLeft
            // 
            this._btnScrollLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnScrollLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnScrollLeft.Location = new System.Drawing.Point(0, 0);
            this._btnScrollLeft.Name = "_btnScrollLeft";
            this._btnScrollLeft.Size = new System.Drawing.Size(16, 177);
            this._btnScrollLeft.TabIndex = 0;
            this._btnScrollLeft.Text = "<";
            this.toolTip1.SetToolTip(this._btnScrollLeft, "Blättert eine Spalte nach links.");
            this._btnScrollLeft.UseVisualStyleBackColor = true;
            this._btnScrollLeft.Click += new System.EventHandler(this._btnScrollLeft_Click);
            // 
            // FarbLegende
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FarbLegende";
            this.Size = new System.Drawing.Size(328, 177);
            this.Load += new System.EventHandler(this.LegendeJahresAnsicht_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


    }

}
