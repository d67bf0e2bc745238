/*
 * A WinForms check box that colours itself by state and can be rescaled and restyled. It uses its
 * normal colours while enabled, its disabled colours while disabled, and its focus colours while
 * it holds focus. The constructor runs InitializeComponent first, which sets default colours and
 * hooks the Enter, Leave and EnabledChanged handlers, and then calls RefreshColor. The resize
 * methods scale size and font from values recorded on their first call. SetPropertyLayout maps
 * style-file attribute names onto these colours, and PrintDebugTrace writes to an optional tracer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using LogTracerPack;

namespace GarveTec.Controls
{
    /// <summary>
    /// Description of TGR3CheckBox.
    /// </summary>
    public class TGR3CheckBox : System.Windows.Forms.CheckBox, ISizedControl, IRestyleControl, ILocalizable, ILoggableControl
    {
        #region COSTRUTTORI
        
        /// <summary>
        /// May stay null; PrintDebugTrace checks for that and then writes nothing.
        /// </summary>
        private LogTracer logTracer;
        
        private bool isAxone4;
        
        /// <summary>
        /// Chains with a null tracer, so nothing is traced until SetLogTracer supplies one.
        /// </summary>
        public TGR3CheckBox():this(null)
        {
        }
        
        public TGR3CheckBox(LogTracer _logTracer)
        {
            logTracer = _logTracer;
            // Must run before RefreshColor and before any state change, because it attaches the
            // handlers that keep the colours in step.
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the normal or disabled colour pair at once, so a control built disabled
            // starts with its disabled colours.
            this.RefreshColor();
        }
        #endregion
        
        #region GESTIONE DEL RIDIMENSIONAMENTO
        
        private bool is_resized = false; // Is this control resized?
        private bool is_moved = false; // Is this control moved?

        public void ResizeControl(Size new_size)
        {
            // Save current size and font in dictionary
            if (start_size == Size.Empty) {
                // Records the size only before the first resize. For 100x20, then 150x30, then
                // 200x40, start_size stays 100x20.
                start_size = this.Size;
            }
            // Set the new size
            this.AutoSize = false;
            this.Size = new_size;
        }

        public void ResizeControl(float f_min, float f_W, float f_H)
        {
            // Save current size and font in dictionary
            if (start_size == Size.Empty) {
                start_size = this.Size;
            }
            // Set the new size
            this.AutoSize = false;
            // Scales the current Size rather than start_size, so each call applies on top of the
            // previous result.
            this.Size = Utility.GetSized(this.Size,f_W,f_H);
        }

        public void FixCompensativeControl()
        {
        }

        public void ResizeCompensativeHorizontal()
        {
        }

        public void ResizeCompensativeVertical()
        {
        }

        public void ResizeCompensativeComplete()
        {
        }

        public void MoveControlCompensativeHorizontal()
        {
        }

        public void MoveControlCompensativeVertical()
        {
        }

        public void MoveControlCompensativeComplete()
        {
        }

        public List<Font> GetControlsFont()
        {
            List<Font> font_list = new List<Font>();
            // ResizeFontControl reads index 0 of this list as the control's own font.
            font_list.Add(this.Font);
            return font_list;
        }

        // Resize the font and of the status
        public void ResizeFontControl(float f_min) {	
            // Get the starting Font size
            if (start_size_fonts.Count == 0) {
                // Runs once, so later calls scale from the first point size rather than
                // compounding. At 8.25pt, f_min 1.5 gives 12.375pt, and a later f_min 1.0 returns
                // to 8.25pt.
                List<Font> l_s = GetControlsFont();
                foreach (Font f in l_s) {
                    start_size_fonts.Add(f.SizeInPoints);			
                }
            }
            // Set the new Font size
            this.Font = new Font(this.Font.FontFamily, start_size_fonts[0]*f_min, this.Font.Style);
        }

        // Is this control resized?
        public bool IsResized()
        {
            // Changes only through SetResized; ResizeControl does not set this flag.
            return is_resized;
        }
        // Mark as resized or not resized
        public void SetResized(bool is_resized)
        {
            this.is_resized = is_resized;
        }

		// Reposition the control
        public void MoveControl(Point new_location, float f_min, float f_W, float f_H)
        {
            // Move the control
            this.Location = Utility.GetMoved(new_location,f_W,f_H);
        }
        // Is this control moved?
        public bool IsMoved()
        {
            return is_moved;
        }
        // Mark as moved or not moved
        public void SetMoved(bool is_moved)
        {
            this.is_moved = is_moved;
        }

        //metodo di una delle interfacce, usato per estrapolare i controlli che sono contenuti nel pannello
        public List<Control> GetControls()
        {
            // A check box holds no child controls, so the list is always empty.
            return new List<Control>();
        }
       
        #region Status styling
        
        /// <summary>
        /// These defaults match the colours InitializeComponent sets, so the first RefreshColor
        /// call shows no visible change.
        /// </summary>
        private Color focusBackColor = Color.White;
        private Color focusForeColor = Color.Black;
        private Color disabledBackColor = Color.White;
        private Color disabledForeColor = Color.Black;
        private Color normalBackColor = Color.White;
        private Color normalForeColor = Color.Black;
        /// <summary>
        /// The focus setters do not repaint; the new colours appear the next time Enter fires. The
        /// disabled and normal setters call RefreshColor so they show at once.
        /// </summary>
        public Color FocusBackColor {
            get {
                return focusBackColor;
            }
            set {
                focusBackColor = value;
            }
        }
        public Color FocusForeColor {
            get {
                return focusForeColor;
            }
            set {
                focusForeColor = value;
            }
        }
        
        public Color DisabledBackColor {
            get {
                return disabledBackColor;
            }
            set {
                disabledBackColor = value;
                RefreshColor();
            }
        }
        public Color DisabledForeColor {
            get {
                return disabledForeColor;
            }
            set {
                disabledForeColor = value;
                RefreshColor();
            }
        }

        public Color NormalBackColor {
            get {
                return normalBackColor;
            }
            set {
                normalBackColor = value;
                RefreshColor();
            }
        }
        public Color NormalForeColor {
            get {
                return normalForeColor;
            }
            set {
                normalForeColor = value;
                RefreshColor();
            }
        }

        // Metodo deprecato
        [System.Obsolete("Use FocusBackColor.")]
        public Color FocusColor {
            // Forwards to FocusBackColor, so both names share one field.
            get { 
                return FocusBackColor;
            }
            set {
                FocusBackColor = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Size.Empty marks that no starting size has been recorded yet.
        /// </summary>
        private Size start_size = Size.Empty;
        // Save Font size in a list becouse Font is a class not a value type
        private List<float> start_size_fonts = new List<float>();
        #endregion

        #region GESTIONE DEL RESTYLING
        // Image: path + name
        private string path_images = "";
        public void SetRestyleInformation(bool isAxone4, string path_images)
        {
            this.isAxone4 = isAxone4;
            this.path_images = path_images;
        }

        // More Image on the button
        private List<PersonalStyleImage> personalStyleImages = new List<PersonalStyleImage>();
        public void AddPersonalStyleImage(PersonalStyleImage personalStyleImage)
        {
            personalStyleImages.Add(personalStyleImage);
        }
        
        public PersonalStyleImage GetPersonalStyleImagePath(string image_name)
        {
            // List.Find returns the first entry with an equal Image_Name, or the type's default
            // when none matches.
            return personalStyleImages.Find( p => p.Image_Name == image_name);
        }

        public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images){
        	if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG)){
        		// The image name is the attribute name with the tag prefix removed, and its path
        		// is attrValue under path_images. For example, the tag followed by "ok" with value
        		// "ok.png" gives the name "ok" and the path path_images\ok.png.
        		AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), System.IO.Path.Combine(path_images, attrValue)));
        	}
        }
        
       	// List of attributes relative to this control (already initialized)
		private List<ControlAttribute> controlAttributes = new List<ControlAttribute>();
        public void SetControlAttributes(List<ControlAttribute> controlAttributes){
        	// Keeps the caller's list reference rather than a copy.
        	this.controlAttributes = controlAttributes;
        }
        
        public void SetPropertyLayout(string attrName, string attrValue, string path_images) {
            this.path_images = path_images;
            // The back and fore colours also update the normal fields, so RefreshColor restores
            // them on Leave or on an enabled change. Names match exactly and case-sensitively;
            // unknown names change nothing.
            if (attrName == "backcolor") {
                this.BackColor = Utility.StringToColor(attrValue);
                normalBackColor = this.BackColor;
            }
            if (attrName == "forecolor") {
                this.ForeColor = Utility.StringToColor(attrValue);
                normalForeColor = this.ForeColor;
            }
            if (attrName == "focusbackcolor") {
                // The focus colours go straight to the fields and are applied on the next Enter.
                focusBackColor = Utility.StringToColor(attrValue);
            }
            if (attrName == "focusforecolor") {
                focusForeColor = Utility.StringToColor(attrValue);
            }
            if (attrName == "disabledbackcolor") {
                // These go through the properties, so RefreshColor runs and a disabled control
                // repaints immediately.
                DisabledBackColor = Utility.StringToColor(attrValue);
            }
            if (attrName == "disabledforecolor") {
                DisabledForeColor = Utility.StringToColor(attrValue);
            }
        }
        #endregion
        
        #region GESTIONE DEL LOGTRACER
        public void SetLogTracer(LogTracer logTracer)
        {
            this.logTracer = logTracer;
        }
        
        public void PrintDebugTrace(string message)
        {
            if( logTracer != null ){
                logTracer.Trace_Debug(message);
            }
        }
        #endregion
        
        public void SetRTLStyle(bool rtlLayout){
			if (rtlLayout){
				this.RightToLeft = RightToLeft.Yes;
			}
			else{
				this.RightToLeft = RightToLeft.No;
			}
		}
		
		public void SetLang(string lang){
			
		}
		
        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TGR3CheckBox
            // 
            this.BackColor = Color.White;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
            this.ForeColor = Color.Black;
            this.UseVisualStyleBackColor = false;
            
            // EVENTHANDLER
            this.Leave += new EventHandler(TGR3CheckBox_Leave);
            this.Enter += new EventHandler(TGR3CheckBox_Enter);
            this.EnabledChanged += new EventHandler(TGR3CheckBox_EnabledChanged);

            this.ResumeLayout(false);
        }
        
        #region EVENT HANDLERS
        #region CAMBIAMENTO COLORI
        /// <summary>
        /// Ignores focus, which is why Leave calls it to drop the focus colours.
        /// </summary>
        void RefreshColor(){
            if (this.Enabled){
                this.BackColor = normalBackColor;
                this.ForeColor = normalForeColor;
            }
            else{
                this.BackColor = DisabledBackColor;
                this.ForeColor = DisabledForeColor;
            }
        }
        void TGR3CheckBox_Enter(object sender, EventArgs e){
            // Overrides the state colours for as long as focus stays on the control.
            this.BackColor = FocusBackColor;
            this.ForeColor = FocusForeColor;
        }
        void TGR3CheckBox_Leave(object sender, EventArgs e){
            RefreshColor();
        }
        void TGR3CheckBox_EnabledChanged(object sender, EventArgs e){
        	// If the control is disabled while focused, the disabled colours replace the focus
        	// colours.
        	RefreshColor();
        }
        #endregion
        
        #endregion
    }
}
