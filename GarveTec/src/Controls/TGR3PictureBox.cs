/*
 * A PictureBox that takes part in a shared resize, restyle, logging and window-move protocol.
 * Resize and move factors go through Utility helpers, and style-file attributes either load the
 * picture or register named style images that can later be looked up by name. A left press drags
 * the owning form. When the keyboard status is visible_mode_not_undocked, it runs its own message
 * loop that slides the form vertically between minus the keyboard height and zero. Otherwise it
 * hands the drag to Windows as a caption drag. SetMovableInformation must be called first, because
 * while form_container is null a press does nothing.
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
	public class TGR3PictureBox : PictureBox, ISizedControl, IRestyleControl, ILocalizable, IAX4MovableControl, ILoggableControl
	{
		/// <summary>
		/// Win32 number of the right-button press message; in the drag loop it ends the drag, just
		/// as a left-button release does.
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
		
		/// <summary>
		/// Builds the control with no tracer, so PrintDebugTrace stays silent until SetLogTracer
		/// supplies one.
		/// </summary>
		public TGR3PictureBox() : this(null) {}
		
		public TGR3PictureBox(LogTracer _logTracer)
		{
			this.logTracer = _logTracer;
			
			// Double buffering, with all painting done in WM_PAINT and the separate background
			// erase skipped, reduces flicker when the image is redrawn or moved.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		
		public void ResizeControl(Size new_size)
		{
			this.Size = new_size;
		}
		
		public void ResizeControl(float f_min, float f_W, float f_H)
		{
			// The same f_min is passed for both axes, so width and height get one common factor;
			// f_W and f_H are not used here.
			this.Size = Utility.GetSized(this.Size, f_min, f_min);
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
			// Reports no child controls, so a recursive walk over nested controls stops at this
			// control.
			return new List<Control>();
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
			// List.Find returns the first entry whose Image_Name matches, or null if none does.
			// AddPersonalStyleImage never checks for duplicates, so a later image with the same
			// name is never returned.
			return personalStyleImages.Find(p => p.Image_Name == image_name);
		}

		public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images)
		{
			// Only attributes with the styleimage_ prefix count. For example, attrName
			// "styleimage_logo" with attrValue "logo.png" and path_images "img" registers the name
			// "logo" with the path "img\logo.png" on Windows. The path_images argument is used
			// here, not the field set by SetRestyleInformation.
			if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG))
			{
				AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), Path.Combine(path_images, attrValue)));
			}
		}

		public void SetControlAttributes(List<ControlAttribute> controlAttributes)
		{
			// The caller's list is kept by reference, so later changes to that list show through
			// here.
			this.controlAttributes = controlAttributes;
		}

		public void SetPropertyLayout(string attrName, string attrValue, string path_images)
		{
			if (attrName == "image")
			{
				// Only the "image" attribute has an effect. A missing or unreadable file makes
				// Image.FromFile throw, which leaves the current Image in place, and a file that
				// loads stays locked for as long as the Image exists.
				this.Image = Image.FromFile(Path.Combine(path_images, attrValue));
			}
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
					// -1 is HTTRANSPARENT, so Windows passes the mouse to the window beneath it in
					// the same thread. Inside a ThumbsViewer this control therefore never reports
					// a border or caption hit.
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
							// Releasing capture and faking a left press on the form's caption
							// makes Windows run its own move loop, so the form follows the mouse
							// with no further code here.
							Win32.SendMessage(form_container.Handle, Win32.WM_NCLBUTTONDOWN, (IntPtr) Win32.HTCAPTION, (IntPtr) 0);
							return;
						}
						
						// From here the form's window receives all mouse input, and the loop below
						// pulls every message of this thread itself until a left-button release or
						// a right-button press.
						Win32.SetCapture(form_container.Handle);
						
						int deltaY = 0;
											
						Size keyboardSize = AX4Keyboard.GetKeyboardSize();
						
						// The form may slide up by at most the keyboard height, and never below Y
						// 0.
						int dy_upper_limit = keyboardSize.Height * -1;
						int dy_lower_limit = 0;
						int pointerY = 0;
						
						Message m = new Message();
						
						bool dragging = true;
						
						while (dragging)
						{
							// With a zero window handle, GetMessage fetches messages for every
							// window of this thread, so this loop stands in for the normal message
							// pump while the drag lasts.
							Win32.GetMessage(out m, IntPtr.Zero, 0, 0);
							
							switch (m.Msg)
							{
								case Win32.WM_MOUSEMOVE:
									
									// Mi ricavo Il delta di spostamento 
									// del mouse (positivo o negativo
									// se il mouse si sposta in alto 
									// o in basso)
	
									pointerY = Win32.HiWord((int)m.LParam);
	
									// pointerY is in the form's client coordinates, so adding the
									// form's Y approximates the pointer's screen Y. Subtracting
									// the pressed point's current screen Y gives the move that
									// keeps that point under the pointer. Example: keyboard height
									// 300, form at Y 0, press at screen Y 500, pointer at client Y
									// 400 gives a deltaY of -100, so the form moves to -100. At
									// client Y 100, new_y is -400 and is clamped to -300.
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
									
								// Key presses are dropped rather than dispatched for as long as
								// the drag lasts.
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
									// come quella di "Activated" ad esempio
									
									Win32.DispatchMessage(ref m);
									
									break;
							}
						}
						
						// Capture must be released when the loop ends, or the form would keep
						// receiving all mouse input.
						Win32.ReleaseCapture();
						return;
					}
					
					// Reached for any other keyboard status. A movable form that is neither full
					// screen nor embedded gets the Windows caption drag; otherwise the press does
					// nothing.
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
			// Drops the message silently when no tracer is set.
			if (logTracer != null)
			{
				logTracer.Trace_Debug(message);
			}
		}
		#endregion

		#region ILanguageStyle Members

		public void SetRTLStyle(bool rtlLayout)
		{
			// Sets Yes or No explicitly, so after this call the value no longer inherits from the
			// parent.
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
