/*
 * A panel whose size, font and position stay fixed, because its resize and move members leave them
 * unchanged. When it is given a container form, a left press on it can drag that form. If the
 * movable flag is off, or the form is full screen or embedded, it tries AX4Keyboard's Visible
 * status to choose the drag. With the keyboard Visible and the panel not freely movable, a
 * blocking message loop moves the form only vertically, between minus the keyboard height and
 * zero. In every other case a movable panel hands the press to Windows as a title-bar drag.
 * GetControls returns the panel's children after marking them, and their descendants, as resized
 * and moved. SetPropertyLayout sets the background image and its layout from style attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WindowMessagingHandler;
using LogTracerPack;

namespace GarveTec.Controls
{
    /// <summary>
    /// Description of TGR3PanelNoSize.
    /// </summary>
    public class TGR3PanelNoSize : Panel, ISizedControl, IRestyleControl, ILocalizable, IAX4MovableControl, ILoggableControl
    {
        #region COSTRUTTORI
        
        private LogTracer logTracer;
        
        private bool isAxone4;
        
        public TGR3PanelNoSize():this(null)
        {
        }
        
        public TGR3PanelNoSize(LogTracer _logTracer)
        {
            logTracer = _logTracer;
            // OnPaint only calls the base, so this style choice decides how the panel paints, and
            // it paints through a buffer.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion
        
        #region GESTIONE DEL RIDIMENSIONAMENTO
        
        private bool is_resized = false; // Is this control resized?
        private bool is_moved = false; // Is this control moved?

        /// <summary>
        /// Both ResizeControl overloads leave the panel's size unchanged.
        /// </summary>
        public void ResizeControl(Size new_size)
        {
        }

        public void ResizeControl(float f_min, float f_W, float f_H)
        {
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

        // Font is not ridimensionated (Fixed)
        public List<Font> GetControlsFont()
        {
            List<Font> font_list = new List<Font>();
            font_list.Add(this.Font);
            return font_list;
        }

		 /// <summary>
		 /// The font keeps its size, matching the fixed-font note above GetControlsFont.
		 /// </summary>
		 public void ResizeFontControl(float f_min) {	
		}
		
		// Is this control resized?
        public bool IsResized()
        {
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

        // Border: left right top bottom 
        private TipoBordo bordo = TipoBordo.Top;
        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        public TipoBordo Bordo
        {
            set {
                this.bordo = value;
            }
            get {
                return this.bordo;
            }
        }

        /// <summary>
        /// Each control is cast to ISizedControl, so every descendant must implement it or an
        /// InvalidCastException is thrown. The recursion descends through each child's own
        /// GetControls, as deep as the nesting goes.
        /// </summary>
        private void SetResizedMoved(List<Control> control_collection){
        	foreach (Control c in control_collection){
        		((ISizedControl)c).SetResized(true);
        		((ISizedControl)c).SetMoved(true);
        		SetResizedMoved(((ISizedControl)c).GetControls());
        	}
        }
        
        //metodo di una delle interfacce, usato per estrapolare i controlli che sono contenuti nel pannello
        public List<Control> GetControls()
        {
        	List<Control> controls = Utility.GetListControls(this.Controls);
        	// Children are marked before the list is returned, so any caller of GetControls sees
        	// them flagged.
        	SetResizedMoved(controls);
        	return controls;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        
        #region GESTIONE DELLO SPOSTAMENTO
        private const int WM_RBUTTONDOWN = 0x0204;
        
        /// <summary>
        /// Stays null until SetMovableInformation runs; while it is null, OnMouseDown does nothing.
        /// </summary>
        private Form form_container = null;
        
        private bool isEmbedded;
        private bool isFullScreen;
        
        // Flag che indica se l'oggetto dovrà essere spostabile oppure no
        private bool movable_state = false;
        
        public void SetMovableElement(bool movable_state)
        {
            this.movable_state = movable_state;
        }
        
        public void SetMovableInformation(Form form_container, bool isAxone4, bool isEmbedded, bool isFullScreen)
        {
            this.form_container = form_container;
            this.isAxone4 = isAxone4;
            this.isEmbedded = isEmbedded;
            this.isFullScreen = isFullScreen;
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a left press starts either kind of drag.
            if ( (form_container!=null) && (e.Button == MouseButtons.Left) ) {
                // The keyboard status selects between the title-bar drag and the constrained
                // vertical drag.
                if (Win32.AX4_KeyboardIsVisible(isAxone4) == Win32.AX4KeyboardStatus.Visible){
                    if (movable_state && !isFullScreen && !isEmbedded) {
                        // Releasing capture and sending WM_NCLBUTTONDOWN with the caption hit-test
                        // makes Windows treat the press as a press on the form's title bar and run
                        // its own move loop.
                        Win32.ReleaseCapture();
                        Win32.SendMessage(form_container.Handle, Win32.WM_NCLBUTTONDOWN, (int)Win32.HitTest.Caption, 0);    
                    }
                    else {
                        //capture the mouse
                        Win32.SetCapture(form_container.Handle);
                        int offsetY = 0;
                        Size keyboardSize = AX4Keyboard.GetKeyboardSize();
                        // The form's top may range from minus the keyboard height up to 0. With a
                        // 300-pixel keyboard, the range is -300 to 0.
                        int maxMoveUpDistance = (keyboardSize.Height * -1);
                        int maxMoveDownDistance = 0;
                        // From here the method blocks the caller, pulling messages from the thread
                        // queue itself until a left release or a right press.
                        Message msg = new Message();
                        bool moving = true;
                        //loop until a mouse button ends the drag
                        while(moving)
                        {
                            //get the corresponding windows message
                            Win32.GetMessage(out msg,IntPtr.Zero,0,0);
                            //what type of event is fired
                            switch(msg.Msg)
                            {
                                //mouse moves
                                case Win32.WM_MOUSEMOVE:
                                    //get y coordinates
                                    offsetY = Win32.HiWord(msg.LParam.ToInt32());
                                    // offsetY is the cursor y from the high word of lParam, plus
                                    // the form's top, minus the screen y of the original press.
                                    // With cursor y 250, form top -100 and press y 200, offsetY is
                                    // -50, so newY is -150.
                                    offsetY += form_container.Location.Y - PointToScreen(e.Location).Y;
                                    //Drag to the new position only if it's between the min and max distance
                                    int newY = form_container.Location.Y + offsetY;
                                    // Clamps to the range. With a 300-pixel keyboard, -350 becomes
                                    // -300 and 40 becomes 0.
                                    if(newY<maxMoveUpDistance)
                                    {
                                        //If out 
                                        form_container.Location = new Point(form_container.Location.X,maxMoveUpDistance);
                                    }
                                        
                                    else if(newY>maxMoveDownDistance)
                                    {
                                        form_container.Location = new Point(form_container.Location.X,maxMoveDownDistance);
                                    }
                                    else
                                    {
                                        form_container.Location = new Point(form_container.Location.X,newY);
                                    }
                                    break;
                                //If you press the esc key
                                case Win32.WM_KEYDOWN:
                                    if(msg.WParam.ToInt32() == (int) Keys.Escape)
                                    {
                                    }
                                    break;
                                //if you lift the left button or press the right button
                                case Win32.WM_LBUTTONUP:
                                // Either message ends the loop, and it is not dispatched.
                                case WM_RBUTTONDOWN:
                                    moving = false;
                                    break;
                                default:
                                    //else pass the message to the default message handler
                                    Win32.DispatchMessage(ref msg);
                                    break;
                            }//swend
                        }//wend
                        // Ends the capture taken before the loop, so mouse input reaches other
                        // windows again.
                        Win32.ReleaseCapture();
                    }
                }
                else {
                    // With the keyboard not Visible, only the title-bar drag is available, and
                    // nothing happens unless the panel is movable, not full screen and not
                    // embedded.
                    if (movable_state && !isFullScreen && !isEmbedded) {
                        Win32.ReleaseCapture();
                        Win32.SendMessage(form_container.Handle, Win32.WM_NCLBUTTONDOWN, (int)Win32.HitTest.Caption, 0);    
                    }
                }
            }
        }
		#endregion
        
        #region GESTIONE DEL RESTYLING
        
        // Image: path + name
        private string path_images = "";
        
        /// <summary>
        /// The restyling uses the path_images argument of SetPropertyLayout rather than this field.
        /// </summary>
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
            return personalStyleImages.Find( p => p.Image_Name == image_name);
        }

        public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images){
        	if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG)){
        		AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), System.IO.Path.Combine(path_images, attrValue)));
        	}
        }
        
       	// List of attributes relative to this control (already initialized)
		private List<ControlAttribute> controlAttributes = new List<ControlAttribute>();
        public void SetControlAttributes(List<ControlAttribute> controlAttributes){
        	this.controlAttributes = controlAttributes;
        }
        
        public void SetPropertyLayout(string attrName, string attrValue, string path_images) {
        	if (attrName == "back_image"){
        		// Image.FromFile throws if the file is missing or is not a valid image, and GDI+
        		// keeps the file locked while the image is in use.
        		this.BackgroundImage = Image.FromFile(System.IO.Path.Combine(path_images,attrValue));
        	}
        	if (attrName=="back_image_layout"){
        		// Matching is exact and case-sensitive, so "center" or any unknown value falls
        		// back to Stretch.
        		switch (attrValue){
        			case "Center":
        				this.BackgroundImageLayout = ImageLayout.Center;
        				break;
        			case "None": 
        				this.BackgroundImageLayout = ImageLayout.None;
        				break;
        			case "Stretch": 
        				this.BackgroundImageLayout = ImageLayout.Stretch;
        				break;
        			case "Tile":
        				this.BackgroundImageLayout = ImageLayout.Tile;
        				break;
        			case "Zoom":
        				this.BackgroundImageLayout = ImageLayout.Zoom;
        				break;
        			default :
        				this.BackgroundImageLayout = ImageLayout.Stretch;
        				break;
        		}	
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
            // Without a tracer, the message is dropped silently.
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

    }
}
