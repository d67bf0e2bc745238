/*
 * A TableLayoutPanel that takes part in the same resize, restyle, logging and window-move protocol
 * as TGR3PictureBox. Resizing changes the panel size and multiplies every Absolute column width by
 * a single factor f_min. Percent and AutoSize columns and all row styles are left unchanged. Child
 * controls are reported through Utility.GetListControls. A left press drags the owning form: a
 * clamped vertical slide in a private message loop when the keyboard status is
 * visible_mode_not_undocked, otherwise a Windows caption drag if the form is movable, not full
 * screen and not embedded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LogTracerPack;
using WindowMessagingHandler;

namespace GarveTec.Controls
{
	public class TGR3TableLayoutPanel : TableLayoutPanel, ISizedControl, IRestyleControl, ILocalizable, IAX4MovableControl, ILoggableControl
	{
		/// <summary>
		/// Right-button press message; it ends the drag loop just as a left-button release does.
		/// </summary>
		private const int WM_RBUTTONDOWN = 0x0204;
		
		private LogTracer logTracer = null; 
		
		private bool isAxone4;
		
		private string path_images = "";
		private List<PersonalStyleImage> personalStyleImages = new List<PersonalStyleImage>();
		
		private List<ControlAttribute> controlAttributes = new List<ControlAttribute>();
		
		private bool is_resized = false;
		
		private bool is_moved = false;
		
		private Form form_container = null;
		
		private bool isEmbedded;
		
		private bool isFullScreen;
		
		private bool movable_state = false;
		
		
		public TGR3TableLayoutPanel()
		{
			// UserPaint with double buffering, and with the separate background erase skipped,
			// keeps the panel from flickering as its cells are redrawn.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		
		public void ResizeControl(Size new_size)
		{
			// old_size must be read before Size is overwritten, because both ratios compare the
			// new size against it.
			Size old_size = this.Size;
			
			float R_W = Utility.Get_Rapp_W(new_size, old_size);
			float R_H = Utility.Get_Rapp_H(new_size, old_size);
			
			// f_min, built from the two ratios, is the one factor applied to the columns, so they
			// scale uniformly even when width and height change by different amounts.
			float f_min = Utility.GetMinRapp(R_W, R_H);
			
			this.Size = new_size;
			
			// Colonne assolute
			
			int n_columns = this.ColumnStyles.Count;
			
			for (int i = 0; i < n_columns; i++)
			{
				// Only Absolute columns hold pixel widths; Percent and AutoSize columns are left
				// to the layout engine. The change compounds: two calls with an f_min of 0.5 turn
				// a 200-pixel column into a 50-pixel one.
				if (this.ColumnStyles[i].SizeType == SizeType.Absolute)
				{
					this.ColumnStyles[i].Width = this.ColumnStyles[i].Width * f_min;
				}
			}
		}
		
		public void ResizeControl(float f_min, float f_W, float f_H)
		{
			// Here the caller supplies the factors: f_W and f_H scale the panel and f_min scales
			// the columns. For example, an f_min of 1.25 makes an 80-pixel Absolute column 100
			// pixels wide.
			this.Size = Utility.GetSized(this.Size, f_W,f_H);
			
			// Colonne assolute
			
			int n_columns = this.ColumnStyles.Count;
			
			for (int i = 0; i < n_columns; i++)
			{
				if (this.ColumnStyles[i].SizeType == SizeType.Absolute)
				{
					this.ColumnStyles[i].Width = this.ColumnStyles[i].Width * f_min;
				}
			}
		}

		#region ISizedControl Members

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
			return new List<Font>() {this.Font};
		}

		public void ResizeFontControl(float f_min)
		{
		}

		public bool IsResized()
		{
			return is_resized;
		}

		public void SetResized(bool is_resized)
		{
			this.is_resized = is_resized;
		}
		
		public void MoveControl(Point new_location, float f_min, float f_W, float f_H)
		{
			// f_min is not used; only f_W and f_H reach Utility.GetMoved.
			this.Location = Utility.GetMoved(new_location, f_W, f_H);
		}
		
		public bool IsMoved() 
		{
			return this.is_moved;
		}

		public void SetMoved(bool is_moved)
		{
			this.is_moved = is_moved;
		}
		#endregion

		public List<Control> GetControls()
		{
			// Builds the list from the panel's own Controls collection, so callers can reach the
			// controls placed in its cells.
			return Utility.GetListControls(Controls);
		}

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
			// Returns the first entry whose name matches, or null. Duplicates are never rejected,
			// so a later image with the same name stays hidden behind the earlier one.
			return personalStyleImages.Find(p => p.Image_Name == image_name);
		}

		public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images)
		{
			// For example, "styleimage_header" with value "h.png" registers the name "header" with
			// the path combined from the path_images argument, not from the stored field.
			if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG))
			{
				AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), Path.Combine(path_images, attrValue)));
			}
		}

		public void SetControlAttributes(List<ControlAttribute> controlAttributes)
		{
			// Keeps the caller's list by reference, not a copy.
			this.controlAttributes = controlAttributes;
		}

		public void SetPropertyLayout(string attrName, string attrValue, string path_images)
		{
		}
		#endregion

		#region IAX4MovableControl Members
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

		/// <summary>
		/// Intercetta WM_NCHITTEST: se il controllo si trova all'interno di un ThumbsViewer
		/// restituisce -1 per impedire il ridimensionamento durante il Drag e Drop.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// NCHITTEST
			if (m.Msg == 0x0084)
			{
				// Resizing in Drag & Drop!
				if (Utility.FindControlParentExists(this, typeof(ThumbsViewer)))
				{
					// HTTRANSPARENT: inside a ThumbsViewer the mouse passes to the window beneath,
					// so Windows never starts a border resize from this panel.
					m.Result = new IntPtr(-1);
					return;
				}
				else
				{
					base.WndProc(ref m);
					return;
				}
			}
			
			base.WndProc(ref m);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (form_container != null)
				{
					
					if (Win32.AX4_KeyboardIsVisible(this.isAxone4) == Win32.AX4KeyboardStatus.visible_mode_not_undocked)
					{
						if (movable_state && !isFullScreen && !isEmbedded)
						{
							// Movimento Finestra senza alcuna gestione! 
							Win32.ReleaseCapture();
							// Hands the move to Windows by faking a caption press on the form,
							// then returns without entering the loop below.
							Win32.SendMessage(form_container.Handle, Win32.WM_NCLBUTTONDOWN, (IntPtr) Win32.HTCAPTION, (IntPtr) 0);
							return;
						}
						
						// Routes all mouse input to the form until the ReleaseCapture after the
						// loop.
						Win32.SetCapture(form_container.Handle);
						
						int deltaY = 0;
											
						Size keyboardSize = AX4Keyboard.GetKeyboardSize();
						
						// Clamp range for the form's Y: from minus the keyboard height up to 0.
						int dy_upper_limit = keyboardSize.Height * -1;
						int dy_lower_limit = 0;
						int pointerY = 0;
						
						Message m = new Message();
						
						bool dragging = true;
						
						while (dragging)
						{
							// A zero handle takes messages for every window of this thread, so the
							// loop replaces the normal pump until the drag ends.
							Win32.GetMessage(out m, IntPtr.Zero, 0, 0);
							
							switch (m.Msg)
							{
								case Win32.WM_MOUSEMOVE:
									
									// Mi ricavo Il delta di spostamento 
									// del mouse (positivo o negativo
									// se il mouse si sposta in alto 
									// o in basso)
	
									pointerY = Win32.HiWord((int)m.LParam);
	
									// Example: keyboard height 250, form at Y -50, pressed point
									// at screen Y 300, pointer at client Y 380 gives deltaY = 380
									// - 50 - 300 = 30, so new_y is -20 and is used as is. At
									// client Y 420, new_y is 20, which is above the lower limit,
									// so the form is clamped to 0.
									deltaY = pointerY + this.form_container.Location.Y - this.PointToScreen(e.Location).Y;
									
									int new_y = (form_container.Location.Y + deltaY);
									
									if (new_y < dy_upper_limit)
									{
										this.form_container.Location = new Point(form_container.Location.X, dy_upper_limit);
									}
									else if (new_y > dy_lower_limit)
									{
										this.form_container.Location = new Point(form_container.Location.X, dy_lower_limit);
									}
									else
									{
										this.form_container.Location = new Point(form_container.Location.X, new_y);
									}
									
									break;
									
								// Key presses are swallowed for as long as the drag lasts.
								case Win32.WM_KEYDOWN:
									
									// Non c'è bisogno della traduzione
									
									break;
									
								case Win32.WM_LBUTTONUP:
								case WM_RBUTTONDOWN:
									
									// Fermo tutto il sistema
						
									dragging = false;
									break;

								default:

									// Qui passa tutto quello che non è in case...
									// Nel caso di tastiera docked ad esempio passa WM_MOUSEENTER
									// perché stiamo impliciatamente passando dalla form ai suoi controlli.
									// Le chiamate verranno gestite comunque poi dal DefWndProc della MessageQueue originale!
									// Successivamente (dopo il return), passano anche le altre callback
									// come quella di "Activated" ad esempio.

									Win32.DispatchMessage(ref m);
									
									break;
							}
						}
						
						// Ends the capture started before the loop; without this the form would
						// keep taking all mouse input.
						Win32.ReleaseCapture();
						return;
					}
					
					// Any other keyboard status falls back to the Windows caption drag under the
					// same movable, not full screen and not embedded conditions; otherwise the
					// press is ignored.
					if (movable_state && !isFullScreen && !isEmbedded)
					{
						// Movimento Finestra senza alcuna gestione! 
						Win32.ReleaseCapture();
						Win32.SendMessage(form_container.Handle, Win32.WM_NCLBUTTONDOWN, (IntPtr) Win32.HTCAPTION, (IntPtr) 0);
					}
				}
			}
		} 
		#endregion

		#region ILoggableControl Members

		public void SetLogTracer(LogTracer logTracer)
		{
			this.logTracer = logTracer;
		}

		public void PrintDebugTrace(string message)
		{
			// Without a tracer the message is silently dropped.
			if (logTracer != null)
			{
				logTracer.Trace_Debug(message);
			}
		}

		#endregion

		#region ILanguageStyle Members

		public void SetRTLStyle(bool rtlLayout)
		{
			// After either branch RightToLeft is explicit, so it no longer follows the parent's
			// setting.
			if (rtlLayout)
			{
				RightToLeft = RightToLeft.Yes;
			}
			else
			{
				RightToLeft = RightToLeft.No;
			}
		}

		#endregion
		#region ILocalizable Members

		public void SetLang(string lang)
		{
		}

		#endregion
	}
}
