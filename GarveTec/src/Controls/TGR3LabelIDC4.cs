/*
 * A WinForms label that paints itself with antialiased text and an optional one-pixel border on
 * chosen edges. It also takes part in the program's form-scaling, restyling, localization and
 * logging interfaces. Scaling callers pass factors to ResizeControl, ResizeFontControl and
 * MoveControl, and the first font resize records the base point size that later font sizes are
 * computed from. Restyling passes attribute name/value pairs to SetPropertyLayout, which maps them
 * onto colours, alignment, text case, font style and border. A left mouse press can drag the host
 * form, either through a simulated caption click or, while the on-screen keyboard is visible,
 * through a private message loop that slides the form vertically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using LogTracerPack;
using WindowMessagingHandler;

namespace GarveTec.Controls
{
	public class TGR3LabelIDC4 : Label, ISizedControl, IRestyleControl, ILocalizable, IAX4MovableControl, ILoggableControl
	{
		/// <summary>
		/// Standard Windows message and hit-test codes. Answering WM_NCHITTEST with HTTRANSPARENT
		/// lets the window underneath receive the mouse, and sending WM_NCLBUTTONDOWN with
		/// HTCAPTION makes the form behave as if its caption bar was pressed.
		/// </summary>
		private const int WM_NCHITTEST = 0x84;
		private const int HTTRANSPARENT = -1;
		private const int WM_NCLBUTTONDOWN = 0xA1;
		private const int HTCAPTION = 2;
		private const int WM_KEYDOWN = 0x100;
		private const int WM_MOUSEMOVE = 0x200;
		private const int WM_LBUTTONUP = 0x202;
		private const int WM_RBUTTONDOWN = 0x204;
		/// <summary>
		/// Escape key code; pressing it ends the manual drag loop in OnMouseDown.
		/// </summary>
		private const int VK_ESCAPE = 0x1B;

		private string path_images = "";
		private StileTestoLabel stileTesto = StileTestoLabel.Normal;
		private Color borderColor = Color.White;
		private LogTracer logTracer;
		ChangeDimensionType controlsDimensionType = ChangeDimensionType.Proportional;
		ChangeLocationType controlsLocationType = ChangeLocationType.Proportional;
		/// <summary>
		/// Stays Size.Empty until the first ResizeControl call, which records the size the label
		/// had before any scaling.
		/// </summary>
		Size start_size = Size.Empty;
		/// <summary>
		/// Point sizes captured once, on the first ResizeFontControl call; later calls scale from
		/// these values, so repeated resizes do not compound.
		/// </summary>
		List<float> start_size_fonts = new List<float>();
		List<PersonalStyleImage> personalStyleImages = new List<PersonalStyleImage>();
		List<ControlAttribute> controlAttributes = new List<ControlAttribute>();
		/// <summary>
		/// Set by both SetRestyleInformation and SetMovableInformation, so whichever runs last
		/// wins; it is passed to Win32.AX4_KeyboardIsVisible.
		/// </summary>
		bool isAxone4 = false;
		/// <summary>
		/// None draws no border in OnPaint.
		/// </summary>
		TipoBordo labelBorderStyle = TipoBordo.None;

		/// <summary>
		/// Ritorna o setta il tipo di stile testo
		/// </summary>
		public StileTestoLabel StileTesto
		{
			set { this.stileTesto = value; }
			get { return this.stileTesto; }
		}

		/// <summary>
		/// Ritorna o setta il tipo di bordo del TGRLabel
		/// </summary>
		public TipoBordo LabelBorderStyle
		{
			set { this.labelBorderStyle = value; }
			get { return this.labelBorderStyle; }
		}
		
		/// <summary>
		/// Ritorna o setta il colore del bordo del label
		/// </summary>
		public Color BorderColor
		{
			set { this.borderColor = value; }
			get { return this.borderColor; }
		}
		
		/// <summary>
		/// Chains to the logging constructor with null, so PrintDebugTrace stays silent until
		/// SetLogTracer supplies a tracer.
		/// </summary>
		public TGR3LabelIDC4() : this(null)
		{ }
		
		public TGR3LabelIDC4(LogTracer _logTracer)
		{
			this.logTracer = _logTracer;
			// With UserPaint and double buffering, text and border are drawn together in one
			// buffered pass in OnPaint.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		#region ISizedControl Members

		public ChangeDimensionType DimensionType
		{
			get { return controlsDimensionType; }
			set { controlsDimensionType = value; }
		}

		public ChangeLocationType LocationType
		{
			get { return controlsLocationType; }
			set { controlsLocationType = value; }
		}

		/// <summary>
		/// Applies an exact size and turns off AutoSize so the label keeps it instead of refitting
		/// to its text. For right or bottom anchors the label is then shifted by the size change so
		/// that edge stays put. Example: width 100 to 120 at X=50, anchored right, gives X=30 and
		/// keeps the right edge at 150.
		/// </summary>
		public void ResizeControl(Size new_size)
		{
			if (start_size == Size.Empty)
				start_size = this.Size;
			this.AutoSize = false;
			Size beforeResize = this.Size;
			this.Size = new_size;
			Size afterResize = this.Size;
			// The difference is taken from the size actually applied, which can differ from the
			// requested one when MinimumSize or MaximumSize clamps it.
			int dimXDiff = afterResize.Width - beforeResize.Width;
			int dimYDiff = afterResize.Height - beforeResize.Height;
			if ((this.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
				this.Location = new Point(this.Location.X - dimXDiff, this.Location.Y);
			if ((this.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
				this.Location = new Point(this.Location.X, this.Location.Y - dimYDiff);
		}

		/// <summary>
		/// Scales the current size with Utility.GetSized. Isotropic uses f_min on both axes to keep
		/// the aspect ratio; Proportional and any other value use separate width and height
		/// factors. It then applies the same anchor compensation as the other overload.
		/// </summary>
		public void ResizeControl(float f_min, float f_W, float f_H)
		{
			if (start_size == Size.Empty)
				start_size = this.Size;
			this.AutoSize = false;
			Size beforeResize = this.Size;
			switch (this.DimensionType)
			{
				case ChangeDimensionType.Proportional:
					this.Size = Utility.GetSized(this.Size, f_W, f_H);
					break;
				case ChangeDimensionType.Isotropic:
					this.Size = Utility.GetSized(this.Size, f_min, f_min);
					break;
				default:
					this.Size = Utility.GetSized(this.Size, f_W, f_H);
					break;
			}
			Size afterResize = this.Size;
			int dimXDiff = afterResize.Width - beforeResize.Width;
			int dimYDiff = afterResize.Height - beforeResize.Height;
			if ((this.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
				this.Location = new Point(this.Location.X - dimXDiff, this.Location.Y);
			if ((this.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
				this.Location = new Point(this.Location.X, this.Location.Y - dimYDiff);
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

		#endregion

		#region IFontChanger Members

		/// <summary>
		/// Returns a one-element list holding the label's own font; ResizeFontControl relies on
		/// index 0.
		/// </summary>
		public List<Font> GetControlsFont()
		{
			List<Font> controlFonts = new List<Font>();
			controlFonts.Add(this.Font);
			return controlFonts;
		}

		/// <summary>
		/// Viene richiamato quando i form vengono resize. Modifica le dimensioni di
		/// un controllo in corrispondenza del coefficiente passato
		/// </summary>
		/// <param name="f_min">coefficiente del ridimensionamento</param>
		public void ResizeFontControl(float f_min)
		{
			if (start_size_fonts.Count == 0)
			{
				List<Font> controlFonts = GetControlsFont();
				foreach (Font f in controlFonts)
					start_size_fonts.Add(f.SizeInPoints);
			}
			// Keeps family and style and scales the recorded base size. Example: base 10pt with
			// f_min 1.5 gives 15pt, and a later call with 0.8 gives 8pt rather than 12pt.
			this.Font = new Font(this.Font.FontFamily, start_size_fonts[0] * f_min, this.Font.Style);
		}

		/// <summary>
		/// Flag exposed through IsResized/SetResized; nothing in this class sets it except
		/// SetResized.
		/// </summary>
		private bool is_resized = false;

		public bool IsResized()
		{
			return is_resized;
		}

		public void SetResized(bool is_resized)
		{
			this.is_resized = is_resized;
		}

		#endregion

		#region IMovableControl Members

		/// <summary>
		/// Moves the label only when Anchor is exactly Top|Left; labels anchored right or bottom
		/// are repositioned by ResizeControl instead. Isotropic scales the new location by f_min on
		/// both axes, and every other type uses f_W and f_H.
		/// </summary>
		public void MoveControl(Point new_location, float f_min, float f_W, float f_H)
		{
			AnchorStyles validAnchorAreaToMove = AnchorStyles.Top | AnchorStyles.Left;
			if (this.Anchor == validAnchorAreaToMove)
				switch (this.LocationType)
				{
					case ChangeLocationType.Proportional:
						this.Location = Utility.GetMoved(new_location, f_W, f_H);
						break;
					case ChangeLocationType.Isotropic:
						this.Location = Utility.GetMoved(new_location, f_min, f_min);
						break;
					default:
						this.Location = Utility.GetMoved(new_location, f_W, f_H);
						break;
				}
		}
		
		private bool is_moved = false;
		
		public bool IsMoved()
		{
			return is_moved;
		}
		
		public void SetMoved(bool is_moved)
		{
			this.is_moved = is_moved;
		}

		#endregion

		#region IContainerControl Members

		/// <summary>
		/// A label has no child controls, so each call returns a new empty list.
		/// </summary>
		public List<Control> GetControls()
		{
			return new List<Control>();
		}

		#endregion

		#region Ridefinitions

		protected override void OnPaint(PaintEventArgs e)
		{
			// Set before base.OnPaint so that the base text drawing uses antialiasing.
			e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			base.OnPaint(e);
			// Borders are drawn after the base paint so they sit on top of text and background.
			// Each one is a 1-pixel strip, and the right and bottom strips use Width-1 and
			// Height-1 to land on the last column or row (width 80 puts the right strip at x=79).
			switch (LabelBorderStyle)
			{
				case TipoBordo.Top:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, Size.Width, 1);
					break;
				case TipoBordo.Left:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, 1, Size.Height);
					break;
				case TipoBordo.Bottom:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, Size.Height - 1, Size.Width, 1);
					break;
				case TipoBordo.Right:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), Size.Width - 1, 0, 1, Size.Height);
					break;
				case TipoBordo.Top_Bottom:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, Size.Width, 1);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, Size.Height - 1, Size.Width, 1);
					break;
				case TipoBordo.Left_Right:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, 1, Size.Height);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), Size.Width - 1, 0, 1, Size.Height);
					break;
				case TipoBordo.Bottom_Right:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, Size.Height - 1, Size.Width, 1);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), Size.Width - 1, 0, 1, Size.Height);
					break;
				case TipoBordo.Bottom_Left:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, Size.Height - 1, Size.Width, 1);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, 1, Size.Height);
					break;
				case TipoBordo.All:
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, 1, Size.Height);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), Size.Width - 1, 0, 1, Size.Height);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, 0, Size.Width, 1);
					e.Graphics.FillRectangle(new SolidBrush(BorderColor), 0, Size.Height - 1, Size.Width, 1);
					break;
			}
		}

		#endregion

		#region IRestyleControl Members

		public void SetRestyleInformation(bool isAxone4, string path_images)
		{
			this.isAxone4 = isAxone4;
			this.path_images = path_images;
		}

		public void AddPersonalStyleImage(PersonalStyleImage personalStyleImage)
		{
			personalStyleImages.Add(personalStyleImage);
		}

		public PersonalStyleImage GetPersonalStyleImagePath(string image_name)
		{
			// Exact, case-sensitive name match; returns the first entry added under that name, or
			// the default value when nothing matches.
			return personalStyleImages.Find(delegate(PersonalStyleImage p) { return p.Image_Name == image_name; });

		}

		public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images)
		{
			// Only attribute names that begin with the tag are used. The rest of the name becomes
			// the image name and the value is joined to the given folder: the tag followed by
			// "logo" with value "a.png" yields image "logo" at path_images\a.png.
			if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG))
				AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), Path.Combine(path_images, attrValue)));
		}

		/// <summary>
		/// Setta la lista degli attributi
		/// </summary>
		public void SetControlAttributes(List<ControlAttribute> controlAttributes)
		{
			// Stores the caller's list reference, so later changes the caller makes to that list
			// are seen here.
			this.controlAttributes = controlAttributes;
		}

		/// <summary>
		/// Each attribute name is matched exactly and in lowercase, and checked independently;
		/// unknown names or values leave the control unchanged. Colours are parsed by
		/// Utility.StringToColor.
		/// </summary>
		public void SetPropertyLayout(string attrName, string attrValue, string path_images)
		{
			if (attrName == "textcolor")
				this.ForeColor = Utility.StringToColor(attrValue);
			if (attrName == "backcolor")
				this.BackColor = Utility.StringToColor(attrValue);
			if (attrName == "textalign")
				switch (attrValue)
				{
					case "BottomCenter":
						this.TextAlign = ContentAlignment.BottomCenter;
						break;
					case "BottomLeft":
						this.TextAlign = ContentAlignment.BottomLeft;
						break;
					case "BottomRight":
						this.TextAlign = ContentAlignment.BottomRight;
						break;
					case "MiddleCenter":
						this.TextAlign = ContentAlignment.MiddleCenter;
						break;
					case "MiddleLeft":
						this.TextAlign = ContentAlignment.MiddleLeft;
						break;
					case "MiddleRight":
						this.TextAlign = ContentAlignment.MiddleRight;
						break;
					case "TopCenter":
						this.TextAlign = ContentAlignment.TopCenter;
						break;
					case "TopLeft":
						this.TextAlign = ContentAlignment.TopLeft;
						break;
					case "TopRight":
						this.TextAlign = ContentAlignment.TopRight;
						break;
				}
			// Changes only text assigned afterwards, because the case conversion happens in the
			// Text setter.
			if (attrName == "textstyle")
				switch (attrValue)
				{
					case "FirstUpper":
						this.StileTesto = StileTestoLabel.FirstUpper;
						break;
					case "Normal":
						this.StileTesto = StileTestoLabel.Normal;
						break;
					case "ToLower":
						this.StileTesto = StileTestoLabel.ToLower;
						break;
					case "ToUpper":
						this.StileTesto = StileTestoLabel.ToUpper;
						break;
				}
			if (attrName == "fontstyle")
			{
				// Starts as Regular, so an unrecognised value still replaces the font with a
				// Regular one. Only one style is applied at a time, so "Bold" drops any existing
				// Italic.
				FontStyle testoStyle = FontStyle.Regular;
				switch (attrValue)
				{
					case "Bold":
						testoStyle = FontStyle.Bold;
						break;
					case "Italic":
						testoStyle = FontStyle.Italic;
						break;
					case "Regular":
						testoStyle = FontStyle.Regular;
						break;
					case "Strikeout":
						testoStyle = FontStyle.Strikeout;
						break;
					case "Underline":
						testoStyle = FontStyle.Underline;
						break;
				}
				this.Font = new Font(this.Font.FontFamily, this.Font.Size, testoStyle);
			}
			if (attrName == "bordercolor")
				this.BorderColor = Utility.StringToColor(attrValue);
			if (attrName == "borderstyle")
				switch (attrValue)
				{
					case "Left":
						this.LabelBorderStyle = TipoBordo.Left;
						break;
					case "Top":
						this.LabelBorderStyle = TipoBordo.Top;
						break;
					case "Right":
						this.LabelBorderStyle = TipoBordo.Right;
						break;
					case "Bottom":
						this.LabelBorderStyle = TipoBordo.Bottom;
						break;
					case "Top_Bottom":
						this.LabelBorderStyle = TipoBordo.Top_Bottom;
						break;
					case "Left_Right":
						this.LabelBorderStyle = TipoBordo.Left_Right;
						break;
					case "Bottom_Right":
						this.LabelBorderStyle = TipoBordo.Bottom_Right;
						break;
					case "Bottom_Left":
						this.LabelBorderStyle = TipoBordo.Bottom_Left;
						break;
					case "All":
						this.LabelBorderStyle = TipoBordo.All;
						break;
					case "None":
						this.LabelBorderStyle = TipoBordo.None;
						break;
				}
		}

		#endregion

		#region IAX4Movable Members

		/// <summary>
		/// Drag settings come from SetMovableInformation; while form_container is null, OnMouseDown
		/// does nothing.
		/// </summary>
		bool movable_state = false;
		Form form_container = null;
		bool isEmbedded = false;
		bool isFullScreen = false;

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

		protected override void WndProc(ref Message m)
		{
			// When a ThumbsViewer is among the parents, hit tests report HTTRANSPARENT so mouse
			// input goes through this label to the viewer beneath; all other messages use normal
			// handling.
			if (m.Msg == WM_NCHITTEST)
				if (Utility.FindControlParentExists(this, typeof(ThumbsViewer)))
				{
					// pass it on to the parent control
					m.Result = (IntPtr)HTTRANSPARENT;
				}
				else
					base.WndProc(ref m);
			else
				base.WndProc(ref m);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				if (form_container != null)
					if (Win32.AX4_KeyboardIsVisible(isAxone4) == Win32.AX4KeyboardStatus.Visible)
					{
						// A movable form that is neither full screen nor embedded is handed to
						// Windows' own caption drag after mouse capture is released.
						if (movable_state && !isFullScreen && !isEmbedded)
						{
							Win32.ReleaseCapture();
							Win32.SendMessage(form_container.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
						}
						else
						{
							// Otherwise the form captures the mouse and runs its own loop that
							// moves it only vertically, with its top kept between minus the
							// keyboard height and 0. A keyboard 300 high allows Y from -300 to 0.
							Win32.SetCapture(form_container.Handle);
							int offsetY = 0;
							Size formKeyboardSize = AX4Keyboard.GetKeyboardSize();
							int minY = formKeyboardSize.Height * (-1);
							int maxY = 0;
							Message msg = new Message();
							bool dragging = true;
							while (dragging)
							{
								//Block until the next event (message) in the queue
								Win32.GetMessage(out msg, IntPtr.Zero, 0, 0);
								switch (msg.Msg)
								{
									case WM_MOUSEMOVE:
										//Use message loop to move control in the way you'd like
										int pointerY = Win32.HiWord((int)msg.LParam);
										// Example: form at Y=0, pointer y 450 and pressed point at
										// screen y 500 give an offset of -50 and newY of -50,
										// which lies inside [-300, 0] and is applied unchanged.
										offsetY = pointerY + form_container.Location.Y - PointToScreen(e.Location).Y;
										int newY = form_container.Location.Y + offsetY;
										if (newY < minY)
											form_container.Location = new Point(form_container.Location.X, minY);
										else if (newY > maxY)
											form_container.Location = new Point(form_container.Location.X, maxY);
										else
											form_container.Location = new Point(form_container.Location.X, newY);
										break;
									case WM_KEYDOWN:
										if (msg.WParam == (IntPtr)VK_ESCAPE)
											dragging = false;
										break;
									// A left button release or a right button press ends the drag;
									// the loop consumes these messages instead of dispatching
									// them.
									case WM_LBUTTONUP:
									case WM_RBUTTONDOWN:
										dragging = false;
										break;
									default:
										//Default windows translating and dispatching
										Win32.DispatchMessage(ref msg);
										break;
								}
							}
							// Ends the capture taken with SetCapture once the loop exits.
							Win32.ReleaseCapture();
						}
					}
					else if (movable_state && !isFullScreen && !isEmbedded)
					{
						// With the keyboard hidden, only a movable, non-full-screen, non-embedded
						// form is dragged by its caption; in every other case the press has no
						// effect.
						Win32.ReleaseCapture();
						Win32.SendMessage(form_container.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
					}
		}

		#endregion

		#region ILoggable Members

		public void SetLogTracer(LogTracer logTracer)
		{
			this.logTracer = logTracer;
		}

		public void PrintDebugTrace(string message)
		{
			// Messages are silently dropped when no tracer has been set.
			if (logTracer != null)
				logTracer.Trace_Debug(message);
		}

		#endregion

		#region ILocalizable Members

		public void SetRTLStyle(bool rtlLayout)
		{
			if (rtlLayout)
				this.RightToLeft = RightToLeft.Yes;
			else
				this.RightToLeft = RightToLeft.No;
		}
		
		public void SetLang(string lang)
		{
			return;
		}

		#endregion

		/// <summary>
		/// Null or empty input gives an empty string. Otherwise only the very first character is
		/// capitalised and the rest is lowered, so "hELLO wORLD" becomes "Hello world".
		/// </summary>
		static string UppercaseFirst(string s)
		{
			// Check for empty string.
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			// Return char and concat substring.
			return char.ToUpper(s[0]) + s.Substring(1).ToLower();
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// The case conversion is stored in base.Text, so the getter returns the converted
				// text and later changes to StileTesto do not reformat it. Normal keeps the value
				// as given.
				switch (this.StileTesto)
				{
					case StileTestoLabel.Normal:
						base.Text = value;
						break;
					case StileTestoLabel.ToLower:
						base.Text = value.ToLower();
						break;
					case StileTestoLabel.ToUpper:
						base.Text = value.ToUpper();
						break;
					case StileTestoLabel.FirstUpper:
						base.Text = UppercaseFirst(value);
						break;
				}
			}
		}
	}
}
