using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using LogTracerPack;

namespace GarveTec.Controls
{
    /// <summary>
    /// Text box plus drop-down list. Typed input is filtered key by key against the decimal
    /// separator of Lang, and the inner controls' events are forwarded through the OnInput* events.
    /// </summary>
    public class InputCombo : UserControl, ISizedControl, IRestyleControl, ILocalizable, ILoggableControl
    {
        #region Costruttori

        /// <summary>
        /// Costruttore del controllo. 
        /// </summary>
        public InputCombo() : this(null)
        {
        }

        /// <summary>
        /// Costruttore del controllo. 
        /// </summary>
        /// <param name="_logTracer">Traccia delle LOG</param>
        public InputCombo(LogTracer _logTracer)
        {
            // May be null. PrintDebugTrace checks for that, so tracing stays optional until
            // SetLogTracer is called.
            this.logTracer = _logTracer;
            
            InitializeComponent();
            
            // Disabilitazione dello sfarfallio da ridimensionamento
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        }

        #endregion

        #region Altro

        /// <summary>
        /// Rende il controllo trasparente al mouse quando è contenuto in un ThumbsViewer.
        /// </summary>
        /// <param name="m">Messaggio ricevuto</param>
        protected override void WndProc(ref Message m)
        {
            // Hit testing is answered here on every mouse move, so the ancestor lookup below runs
            // for each one.
            if (m.Msg == 0x84)  // WM_NCHITTEST
            {
                if (Utility.FindControlParentExists(this, typeof(ThumbsViewer)))
                {
                    // HTTRANSPARENT sends the mouse to the window underneath. Inside a
                    // ThumbsViewer, clicks therefore never reach this control's own surface.
                    m.Result = new IntPtr(-1);  // (-1) HTTRANSPARENT: il messaggio non viene accettato
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region Eventi

        /// <summary>
        /// Gestione del controllo dei caratteri
        /// </summary>
        /// <param name="sender">Mittente del evento</param>
        /// <param name="e">Argomenti del evento</param>
        private void textboxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The culture is rebuilt on every key press, so a change to Lang takes effect from the
            // next typed character.
            CultureInfo selected_culture = new CultureInfo(this.lang ?? String.Empty);

            // A neutral culture is narrowed to a specific one before its number format is read.
            if (selected_culture.IsNeutralCulture)
            {
                List<CultureInfo> lci = new List<CultureInfo>(CultureInfo.GetCultures(CultureTypes.AllCultures));
                List<CultureInfo> lci_found = lci.FindAll(delegate(CultureInfo c)
                {
                    // The comparison is ordinal and case-sensitive, so Lang must be written the
                    // way the culture name is written. A match also needs the same TextInfo LCID
                    // as the neutral culture.
                    return (c.Parent.Name.Equals(this.lang, StringComparison.Ordinal) && 
                        c.TextInfo.LCID == new CultureInfo(this.lang).TextInfo.LCID);
                });

                // Only a single candidate is taken. With none or several, the fallback below is
                // used.
                if (1 == lci_found.Count)
                {
                    selected_culture = new CultureInfo(lci_found[0].Name);
                }
                else
                {
                    // With en-GB as the fallback, the accepted separator is '.'.
                    selected_culture = new CultureInfo("en-GB");
                }
            }

            bool is_decimal_separator = false;
            // With a null or empty Lang the array is empty, so no separator is accepted. The
            // separator may be longer than one character, and each of its characters is then
            // accepted on its own.
            char[] cd = (!String.IsNullOrEmpty(this.lang) ? (selected_culture.NumberFormat.NumberDecimalSeparator.ToCharArray()) : (new char[] { }));
            for (int i = 0; i < cd.Length; i++)
            {
                if (e.KeyChar == cd[i])
                {
                    is_decimal_separator = true;
                    break;
                }
            }

            // Accetta solo numeri, backspace, '-' e separatore decimale
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != '-' && (!is_decimal_separator))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Private backing events behind explicit accessors. Handlers are attached to the private
        /// event, not to the inner controls.
        /// </summary>
        private event EventHandler oninputchanged;
        /// <summary>
        /// Evento del cambio del testo nella input
        /// </summary>
        public event EventHandler OnInputTextChange
        {
            add { oninputchanged += value; }
            remove { oninputchanged -= value; }
        }

        private event EventHandler oninputselected;
        /// <summary>
        /// Evento della selezione dal combobox
        /// </summary>
        public event EventHandler OnInputComboSelect
        {
            add { oninputselected += value; }
            remove { oninputselected -= value; }
        }

        private event MouseEventHandler oninputmouseup;
        /// <summary>
        /// Evento del mouse up nella input
        /// </summary>
        public event MouseEventHandler OnInputMouseUp
        {
            add { oninputmouseup += value; }
            remove { oninputmouseup -= value; }
        }

        /// <summary>
        /// Evento del cambio del testo nella input
        /// </summary>
        /// <param name="sender">Mittente del evento</param>
        /// <param name="e">Argomenti del evento</param>
       private void textboxInput_TextChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner text box, not this InputCombo.
            if (oninputchanged != null)
                oninputchanged(sender, e);
        }

        /// <summary>
        /// Evento della selezione dal combobox
        /// </summary>
        /// <param name="sender">Mittente del evento</param>
        /// <param name="e">Argomenti del evento</param>
        private void comboboxInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner combo box. This also fires when a new DataSource
            // changes the selection.
            if (oninputselected != null)
                oninputselected(sender, e);
        }

        /// <summary>
        /// Evento del mouse up nella input
        /// </summary>
        /// <param name="sender">Mittente del evento</param>
        /// <param name="e">Argomenti del evento</param>
        private void textBoxInput_MouseUp(object sender, MouseEventArgs e)
        {
            // The sender passed on is the inner text box, and the coordinates are relative to it.
            if (oninputmouseup != null)
                oninputmouseup(sender, e);
        }

        #endregion

        #region Proprieta

        /// <summary>
        /// Source dei dati del combo
        /// </summary>
        public object ComboDataSource
        {
            get
            {
                return this.comboBoxInput.DataSource;
            }
            set
            {
                // Items must expose "Testo" and "Valore" members, since DisplayMember and
                // ValueMember are set to those names.
                comboBoxInput.DataSource = value;
            }
        }

        /// <summary>
        /// Testo della input
        /// </summary>
        public string TextValue
        {
            get
            {
                return this.textBoxInput.Text;
            }
            set
            {
                // Setting the text raises OnInputTextChange, and the key filter is not applied to
                // it.
                this.textBoxInput.Text = value;
            }
        }

        /// <summary>
        /// Indice dell'elemento selezionato del combo
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // -1 when nothing is selected.
                return this.comboBoxInput.SelectedIndex;
            }
        }

        /// <summary>
        /// Elemento selezionato del combo
        /// </summary>
        public object SelectedItem
        {
            get
            {
                // Null when nothing is selected.
                return this.comboBoxInput.SelectedItem;
            }
        }

        /// <summary>
        /// Focus sulla textbox
        /// </summary>
        public void SetFocusToTextbox()
        {
            this.textBoxInput.Focus();
        }

        /// <summary>
        /// Focus sul combo
        /// </summary>
        public void SetFocusToCombo()
        {
            this.comboBoxInput.Focus();
        }

        /// <summary>
        /// Valore massimo della lunghezza del testo dell'input
        /// </summary>
        public int MaxInputLength
        {
            get
            {
                return this.textBoxInput.MaxLength;
            }
            set
            {
                // 0 means no limit. The limit applies to typed input only, not to TextValue.
                this.textBoxInput.MaxLength = value;
            }
        }

        /// <summary>
        /// Linguaggio
        /// </summary>
        public string Lang
        {
            get
            {
                return this.lang;
            }
            set
            {
                // This value drives the key filter in textboxInput_KeyPress.
                this.lang = value;
            }
        }

        #endregion

        #region Componenti

        /// <summary>
        /// OBBLIGATORIO PER IL DESIGNER -- Componenti grafici del controllo
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing -- Elimina gli oggetti nel form
        /// 
        /// OBBLIGATORIO PER IL DESIGNER
        /// </summary>
        /// <param name="disposing"><b>true</b> eliminazione dei componenti, <b>false</b> altrimenti</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The child controls are released by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private TGR3Panel panelContainer;
        private TGR3TableLayoutPanel tableLayoutPanelMain;
        private TGR3Panel panelTextbox;
        private TGR3TextBoxWithHeight textBoxInput;
        private TGR3Panel panelCombobox;
        private TGR3Combobox comboBoxInput;

        /// <summary>
        /// INIZIALIZZAZIONE COMPONENTI -- Inizializza i componenti del controllo e li inserisce nei rispettivi panel
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContainer = new TGR3Panel();
            this.tableLayoutPanelMain = new TGR3TableLayoutPanel();
            this.panelTextbox = new TGR3Panel();
            this.textBoxInput = new TGR3TextBoxWithHeight();
            this.panelCombobox = new TGR3Panel();
            this.comboBoxInput = new TGR3Combobox();
            this.panelContainer.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelTextbox.SuspendLayout();
            this.panelCombobox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.BorderColor = System.Drawing.Color.Empty;
            this.panelContainer.BorderStyle = GarveTec.Controls.TipoBordo.None;
            this.panelContainer.Bordo = GarveTec.Controls.TipoBordo.None;
            this.panelContainer.Childs_Dimensionables = true;
            this.panelContainer.Controls.Add(this.tableLayoutPanelMain);
            this.panelContainer.DimensionType = GarveTec.Controls.ChangeDimensionType.Proportional;
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.LocationType = GarveTec.Controls.ChangeLocationType.Proportional;
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(380, 100);
            this.panelContainer.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.panelTextbox, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelCombobox, 1, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(380, 100);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // panelTextbox
            // 
            this.panelTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTextbox.BorderColor = System.Drawing.Color.White;
            this.panelTextbox.BorderStyle = GarveTec.Controls.TipoBordo.None;
            this.panelTextbox.Bordo = GarveTec.Controls.TipoBordo.Top;
            this.panelTextbox.Childs_Dimensionables = true;
            this.panelTextbox.Controls.Add(this.textBoxInput);
            this.panelTextbox.DimensionType = GarveTec.Controls.ChangeDimensionType.Proportional;
            this.panelTextbox.Location = new System.Drawing.Point(0, 0);
            this.panelTextbox.LocationType = GarveTec.Controls.ChangeLocationType.Proportional;
            this.panelTextbox.Margin = new System.Windows.Forms.Padding(0);
            this.panelTextbox.Name = "panelTextbox";
            this.panelTextbox.Padding = new System.Windows.Forms.Padding(8);
            this.panelTextbox.Size = new System.Drawing.Size(190, 100);
            this.panelTextbox.TabIndex = 3;
            // 
            // textBoxInput
            // 
            this.textBoxInput.BackColor = System.Drawing.Color.White;
            this.textBoxInput.DisabledBackColor = System.Drawing.Color.LightGray;
            this.textBoxInput.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.textBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxInput.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(198)))), ((int)(((byte)(28)))));
            this.textBoxInput.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(198)))), ((int)(((byte)(28)))));
            this.textBoxInput.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.textBoxInput.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.textBoxInput.Location = new System.Drawing.Point(8, 8);
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.NormalBackColor = System.Drawing.Color.White;
            this.textBoxInput.NormalForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.textBoxInput.ShortcutsEnabled = false;
            this.textBoxInput.Size = new System.Drawing.Size(174, 84);
            this.textBoxInput.TabIndex = 2;
            this.textBoxInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxInput.TextChanged += new System.EventHandler(this.textboxInput_TextChanged);
            this.textBoxInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textboxInput_KeyPress);
            this.textBoxInput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxInput_MouseUp);
            // 
            // panelCombobox
            // 
            this.panelCombobox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCombobox.BorderColor = System.Drawing.Color.White;
            this.panelCombobox.BorderStyle = GarveTec.Controls.TipoBordo.None;
            this.panelCombobox.Bordo = GarveTec.Controls.TipoBordo.Top;
            this.panelCombobox.Childs_Dimensionables = true;
            this.panelCombobox.Controls.Add(this.comboBoxInput);
            this.panelCombobox.DimensionType = GarveTec.Controls.ChangeDimensionType.Proportional;
            this.panelCombobox.Location = new System.Drawing.Point(190, 0);
            this.panelCombobox.LocationType = GarveTec.Controls.ChangeLocationType.Proportional;
            this.panelCombobox.Margin = new System.Windows.Forms.Padding(0);
            this.panelCombobox.Name = "panelCombobox";
            this.panelCombobox.Padding = new System.Windows.Forms.Padding(0, 8, 8, 8);
            this.panelCombobox.Size = new System.Drawing.Size(190, 100);
            this.panelCombobox.TabIndex = 4;
            // 
            // comboBoxInput
            // 
            this.comboBoxInput.BackColor = System.Drawing.Color.White;
            this.comboBoxInput.DisabledBackColor = System.Drawing.Color.LightGray;
            this.comboBoxInput.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.comboBoxInput.DisplayMember = "Testo";
            this.comboBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxInput.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxInput.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(198)))), ((int)(((byte)(28)))));
            this.comboBoxInput.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.comboBoxInput.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.comboBoxInput.FormattingEnabled = true;
            this.comboBoxInput.IntegralHeight = false;
            this.comboBoxInput.ItemHeight = 78;
            this.comboBoxInput.Location = new System.Drawing.Point(0, 8);
            this.comboBoxInput.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxInput.Name = "comboBoxInput";
            this.comboBoxInput.NormalBackColor = System.Drawing.Color.White;
            this.comboBoxInput.NormalForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.comboBoxInput.Size = new System.Drawing.Size(182, 84);
            this.comboBoxInput.TabIndex = 3;
            this.comboBoxInput.ValueMember = "Valore";
            this.comboBoxInput.SelectedIndexChanged += new System.EventHandler(this.comboboxInput_SelectedIndexChanged);
            // 
            // InputCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelContainer);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InputCombo";
            this.Size = new System.Drawing.Size(380, 100);
            this.panelContainer.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelTextbox.ResumeLayout(false);
            this.panelCombobox.ResumeLayout(false);
            this.ResumeLayout(false);
       }

        #endregion

        #region Spostamento e ridimensionamento del controllo

        /// <summary>
        /// Operazioni di ridimensionamento del controllo. Ridimensiona controllo, font e label.
        /// 
        /// NOTA: NON è IL METODO CHE VIENE CHIAMATO QUANDO VIENE RIDIMENSIONATO IL CONTROLLO. i controlli ereditati dovrebbero
        /// evitare di rendere pubblico questo metodo.
        /// VIENE CHIAMATO QUELLA A 3 PARAMETRI
        /// </summary>
        /// <param name="new_size">Nuove dimensioni</param>
        public void ResizeControl(Size new_size)
        {
            ;
        }

        /// <summary>
        /// Operazioni di ridimensionamento del controllo. Ridimensiona controllo, font e label
        /// </summary>
        /// <param name="f_min">Fattore di ridimensionamento di controlli derivati dal ridimensionamento del controllo padre</param>
        /// <param name="f_W">Fattore di ridimensionamento nella larghezza</param>
        /// <param name="f_H">Fattore di ridimensionamento nell'altezza</param>
        public void ResizeControl(float f_min, float f_W, float f_H)
        {
            ;
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo delle dimensioni del controllo durante il suo ridimensionamento.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void FixCompensativeControl()
        {
            ; // Metodo da implementare nell'ereditarietà che evita lo spreco di risorse quando
            // si effettua la chiamata di questo metodo a vuoto per gli eventi padri dei controlli
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo delle dimensioni del controllo durante il suo ridimensionamento 
        /// della Width.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void ResizeCompensativeHorizontal()
        {
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo delle dimensioni del controllo durante il suo ridimensionamento 
        /// della Height.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void ResizeCompensativeVertical()
        {
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo delle dimensioni del controllo durante il suo ridimensionamento 
        /// della Width e Height.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void ResizeCompensativeComplete()
        {
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo della posizione del controllo durante il suo ridimensionamento 
        /// della Width.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void MoveControlCompensativeHorizontal()
        {
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo della posizione del controllo durante il suo ridimensionamento 
        /// della Height.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void MoveControlCompensativeVertical()
        {
        }

        /// <summary>
        /// Metodo da usare per definire il calcolo della posizione del controllo durante il suo ridimensionamento 
        /// della Width e Height.
        /// Viene chiamato in OnSizeChanged.
        /// NOTA: protected in overriding
        /// </summary>
        public void MoveControlCompensativeComplete()
        {
        }

        /// <summary>
        /// Base font sizes in points, captured once. Index 0 belongs to the text box and index 1 to
        /// the combo box.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Single> start_size_fonts = new List<float>();
        /// <summary>
        /// Operazioni di ridimensionamento dei font dei controlli contenuti nel controllo.
        /// NOTA: NON è IL METODO CHE VIENE CHIAMATO QUANDO VIENE RIDIMENSIONATO IL CONTROLLO. I controlli ereditati dovrebbero
        /// evitare di rendere pubblico questo metodo.
        /// </summary>
        /// <param name="f_min">Fattore di ridimensionamento di controlli derivati dal ridimensionamento del controllo padre</param>
        public void ResizeFontControl(Single f_min)
        {
            // Caso che viene eseguito una sola volta perché i font rimangono invariati
            if (this.start_size_fonts.Count == 0)
            {
                // Both entries come from this control's Font, so the inner controls scale from
                // that size and not from their own.
                List<Font> lf = this.GetControlsFont();

                foreach (Font f in lf)
                {
                    // Filled only on the first call, so later changes to Font do not move the base
                    // sizes.
                    this.start_size_fonts.Add(f.SizeInPoints);
                }
            }

            // Ridimensionamento dei font
            this.textBoxInput.Font = new Font(Font.FontFamily, this.start_size_fonts[0] * f_min, FontStyle.Bold);
            // Scaling is absolute from the base sizes and does not compound: 8.25pt with f_min 1.5
            // always gives 12.375pt. An f_min of 0 or below yields a non-positive size, which the
            // Font constructor rejects.
            this.comboBoxInput.Font = new Font(Font.FontFamily, this.start_size_fonts[1] * f_min, FontStyle.Regular);
        }

        /// <summary>
        /// Estrai i font dei controlli contenuti in questo controllo
        /// </summary>
        /// <returns>Lista dei font</returns>
        public List<Font> GetControlsFont()
        {
            List<Font> lf = new List<Font>();

            // The order must match the indexes used in ResizeFontControl: text box first, combo
            // box second.
            lf.Add(this.Font);
            lf.Add(this.Font);

            return lf;
        }

        /// <summary>
        /// Il controllo è stato dimensionato
        /// </summary>
        /// <returns>True se il controllo è stato dimensionato e tutte le operazioni inerenti avvenute</returns>
        public bool IsResized()
        {
            // Nothing here sets this flag except SetResized, so it reflects only what the caller
            // last stored.
            return this.isResized;
        }

        /// <summary>
        /// Imposta se il controllo è stato dimensionato
        /// </summary>
        /// <param name="is_resized">True se il controllo è stato dimensionato e tutte le operazioni inerenti avvenute</param>
        public void SetResized(bool is_resized)
        {
            this.isResized = is_resized;
        }

        /// <summary>
        /// Estrai tutti i controlli derivati dal controllo corrente
        /// </summary>
        /// <returns>Lista dei controlli derivati</returns>
        public List<Control> GetControls()
        {
            return Utility.GetListControls(this.Controls);
        }

        /// <summary>
        /// Spostamento del controllo
        /// </summary>
        /// <param name="new_location">Nuova posizione del controllo</param>
        /// <param name="f_min">Fattore di spostamento di controlli derivati dal spostamento del controllo padre</param>
        /// <param name="f_W">Fattore di spostamento nella larghezza</param>
        /// <param name="f_H">Fattore di spostamento nell'altezza</param>
        public void MoveControl(Point new_location, float f_min, float f_W, float f_H)
        {
            // The new location is derived from new_location and the width and height factors.
            this.Location = Utility.GetMoved(new_location, f_W, f_H);
        }

        /// <summary>
        /// Il controllo è stato spostato
        /// </summary>
        /// <returns>True se il controllo è stato spostato e tutte le operazioni inerenti avvenute</returns>
        public bool IsMoved()
        {
            return isMoved;
        }

        /// <summary>
        /// Imposta se il controllo è stato spostato
        /// </summary>
        /// <param name="is_moved">True se il controllo è stato spostato e tutte le operazioni inerenti avvenute</param>
        public void SetMoved(bool is_moved)
        {
            this.isMoved = is_moved;
        }

        #endregion

        #region IRestyleControl Members

        /// <summary>
        /// Cartella usata come radice per i percorsi relativi delle immagini
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string path_images = "";

        /// <summary>
        /// Lista di attributi settati con il linguaggio xml tramite il file di stile
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<ControlAttribute> controlAttributes = new List<ControlAttribute>();

        /// <summary>
        /// Lista delle immagini al di fuori del file di stile associate al controllo
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<PersonalStyleImage> personalStyleImages = new List<PersonalStyleImage>();

        /// <summary>
        /// Setta una proprietà di layout del controllo
        /// </summary>
        /// <param name="attrName">Nome dell'attributo</param>
        /// <param name="attrValue">Valore dell'attributo</param>
        /// <param name="path_images">Percorsi radice relativi delle immagini</param>
        public void SetPropertyLayout(string attrName, string attrValue, string path_images)
        {
            ;
        }

        /// <summary>
        /// Assegna gli attributi di stile
        /// </summary>
        /// <param name="ControlAttributes">Attributi</param>
        public void SetControlAttributes(List<ControlAttribute> ControlAttributes)
        {
            // The caller's list is kept by reference, not copied.
            this.controlAttributes = ControlAttributes;
        }

        /// <summary>
        /// Inserisci un'immagine nella lista di immagini esterne al file di stile
        /// </summary>
        /// <param name="attrName">Nome dell'immagine, path da inserire dopo il segno di uguale: styleImage=</param>
        /// <param name="attrValue">Percorso relativo dell'immagine</param>
        /// <param name="path_images">Percorso radice relativo dell'immagine</param>
        public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images)
        {
            // The prefix test is case-sensitive. For "styleimage_icon" the image is stored under
            // the name "icon". A null attrName throws.
            if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG))
            {
                // Path.Combine returns attrValue unchanged when attrValue is already rooted, so
                // path_images applies only to relative paths.
                AddPersonalStyleImage(
                    new PersonalStyleImage(
                        attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length),
                        System.IO.Path.Combine(path_images, attrValue)
                    )
                );
            }
        }

        /// <summary>
        /// Aggiungi alla lista delle immagini associate un'immagine
        /// </summary>
        /// <param name="personalStyleImage">La ImageStylePersonalized</param>
        public void AddPersonalStyleImage(PersonalStyleImage personalStyleImage)
        {
            // Duplicates are not rejected.
            this.personalStyleImages.Add(personalStyleImage);
        }

        /// <summary>
        /// Estrai il path dell'immagine dalla lista delle immagini associate in base al nome
        /// </summary>
        /// <param name="image_name">Il nome dell'immagine da cercare</param>
        /// <returns>La presonalStyleImaged trovata o null altrimenti</returns>
        public PersonalStyleImage GetPersonalStyleImagePath(string image_name)
        {
            // When a name has been added more than once, the first match wins. Returns null when
            // the name is absent.
            return this.personalStyleImages.Find(delegate(PersonalStyleImage p) { return (p.Image_Name == image_name); });
      }

        /// <summary>
        /// Setta informazioni sul ridimensionamento del tool
        /// </summary>
        /// <param name="isAxone4">Se il tool è Axone4</param>
        /// <param name="path_images">Percorso radice delle immagini del tool</param>
        public void SetRestyleInformation(bool isAxone4, string path_images)
        {
            this.isAxone4 = isAxone4;
            // Stored for later use. InsertPersonalStyleImageFromStyleFile uses its own path_images
            // argument and not this field.
            this.path_images = path_images;
        }

        /// <summary>
        /// Setta il layout della pagina (rtl/ltr)
        /// </summary>
        /// <param name="rtlLayout">Flag di rtlLayout</param>
        public void SetRTLStyle(Boolean rtlLayout)
        {
            // RightToLeft is ambient, so child controls that do not set their own value follow it.
            this.RightToLeft = (rtlLayout ? RightToLeft.Yes : RightToLeft.No);
        }
        #endregion

        #region ILocalizable Members

        /// <summary>
        /// The key filter reads this field, and it is set through the Lang property.
        /// </summary>
        private string lang = "";

        /// <summary>
        /// Set del linguaggio
        /// </summary>
        /// <param name="lang">Linguaggio</param>
        public void SetLang(string lang)
        {
            ;
        }
        #endregion

        #region ILoggableControl Members

        /// <summary>
        /// LogTracer assegnata per effettuare i trace delle LOG
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LogTracer logTracer;

        /// <summary>
        /// Set del LogTracer
        /// </summary>
        /// <param name="logTracer">Assegna il LogTracer del controllo</param>
        public void SetLogTracer(LogTracer logTracer)
        {
            this.logTracer = logTracer;
        }

        /// <summary>
        /// Stampa dei messaggi di trace
        /// </summary>
        /// <param name="message">Messaggio da tracciare</param>
        public void PrintDebugTrace(String message)
        {
            if (this.logTracer != null)
            {
                // Messages are dropped silently when no tracer is set.
                this.logTracer.Trace_Debug(message);
            }
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Flag che indica se il tool è Axone4
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool isAxone4;

        /// <summary>
        /// Flag di avvenuto ridimensionamento del controllo
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool isResized;

        /// <summary>
        /// Flag di avvenuto spostamento del controllo
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool isMoved;

        #endregion

    }
}
