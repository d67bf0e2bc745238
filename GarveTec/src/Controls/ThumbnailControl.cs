/*
 * Shows one tile with a scaled preview image, a title, a content button and a small delete icon in
 * the top-right corner. The constructors fill the private fields first and then build the child
 * controls. Only after that do they push initial values through the public properties, which write
 * straight into those children. Setting ThumbImage stores only a path; the picture appears when
 * ImgRefreshEnableIcon runs, either called directly or through ResizeControl. Clicks on most of
 * the tile reach OnOpenContent subscribers, and clicks on the delete icon reach OnDeleteContent
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LogTracerPack;

using GarveTec.Properties;

namespace GarveTec.Controls
{
	/// <summary>
	/// Of the ISizedControl members, the six compensative resize and move methods throw
	/// NotSupportedException, and FixCompensativeControl does nothing.
	/// </summary>
	public class ThumbnailControl : UserControl, ISizedControl, IRestyleControl, ILocalizable, ILoggableControl
	{
		/// <summary>
		/// The Windows message that asks which part of a window lies under the cursor; WndProc
		/// intercepts it.
		/// </summary>
		private const int WM_NCHITTEST = 0x84;

		/// <summary>
		/// Shared by all instances and handed out by GetThumbnailImageFromFile; it must never be
		/// disposed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly Image ThumbnailDefaultImage = Resources.NoPreview;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly List<PersonalStyleImage> _personalStyleImages;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _contentPath;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _contentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<ControlAttribute> _controlAttributes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isAxone4;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isMoved;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isResized;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LogTracer _logTracer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _pathImages;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _thumbImage;

		private IContainer components;
		private TGR3Panel panel_container;
		private TGR3Panel panel_center;
		private TGR3LabelIDC4 label_inst_name;
		private TGR3Panel panel_bottom;
		private TGR3ButtonIDC4 button_open_content;
		private TGR3Panel panel_top;
		private TGR3Panel panel_image;
		private TGR3TableLayoutPanel tableLayoutPanelTop;
		private TGR3PanelNoSize panel_button_delete;

		/// <summary>
		/// Chains with a null tracer, so PrintDebugTrace does nothing until SetLogTracer supplies
		/// one.
		/// </summary>
		public ThumbnailControl(): this(null)
		{
			
		}

		public ThumbnailControl(LogTracer logTracer)
		{
			_pathImages = string.Empty;
			// -1 means no content type. The parameterless constructor never changes it.
			_contentType = -1;
			_thumbImage = string.Empty;
			_contentPath = string.Empty;
			_personalStyleImages = new List<PersonalStyleImage>();
			_controlAttributes = new List<ControlAttribute>();

			_logTracer = logTracer;

			// This must come before the property setters below, because they write into child
			// controls that exist only after this call.
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			// With ThumbImage empty, a later ImgRefreshEnableIcon shows the shared default image
			// instead of trying to load a file.
			ThumbBackgroundColor = "255; 255; 255";
			ThumbTitle           = "Nome strumento";
			ThumbImage           = string.Empty;
			ThumbContentPath     = string.Empty;

			// The designer leaves KeepForecolor false; both full constructors turn it on for the
			// open button.
			button_open_content.KeepForecolor    = true;
			ThumbButtonText                      = " PDF";
			ThumbButtonEnabledImage              = string.Empty;
			ThumbButtonDisabledImage             = string.Empty;
		}

		/// <summary>
		/// Values are taken as given, with no checks. A null or empty image path later produces the
		/// default image, because GetThumbnailImageFromFile tests with string.IsNullOrEmpty. This
		/// is the only constructor that sets ThumbContentType.
		/// </summary>
		public ThumbnailControl(LogTracer logTracer, string backgroundColor, string title, string contentPath, int contentType, string image, string contentButtonText, string contentButtonEnabledImage, string contentButtonDisabledImage)
		{
			_pathImages = string.Empty;
			_contentType = -1;
			_thumbImage = string.Empty;
			_contentPath = string.Empty;
			_personalStyleImages = new List<PersonalStyleImage>();
			_controlAttributes = new List<ControlAttribute>();

			_logTracer = logTracer;

			InitializeComponent();

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			ThumbBackgroundColor = backgroundColor;
			ThumbTitle = title;
			ThumbImage = image;
			ThumbContentPath = contentPath;
			ThumbContentType = contentType;

			button_open_content.KeepForecolor = true;
			ThumbButtonText = contentButtonText;
			ThumbButtonEnabledImage = contentButtonEnabledImage;
			ThumbButtonDisabledImage = contentButtonDisabledImage;
		}

		[Browsable(true)]
		public string ThumbBackgroundColor
		{
			get
			{
				// Returns Color.ToString(), for example "Color [White]", not the "255; 255; 255"
				// form the setter is given. Reading the value and writing it back therefore passes
				// a different format to Utility.StringToColor.
				return panel_top.BackColor.ToString();
			}
			set
			{
				// Only the top panel behind the image is recoloured. The container, centre and
				// bottom panels keep their designer colours.
				panel_top.BackColor = Utility.StringToColor(value);
				panel_top.Invalidate();
			}
		}

		[Browsable(true)]
		public string ThumbTitle
		{
			get
			{
				return label_inst_name.Text;
			}
			set
			{
				label_inst_name.Text = value;
				label_inst_name.Invalidate();
			}
		}
		
		[Browsable(true)]
		public string ThumbContentPath
		{
			get
			{
				return _contentPath;
			}
			set
			{
				_contentPath = value;
			}
		}

		[Browsable(true)]
		public string ThumbImage
		{
			get
			{
				return _thumbImage;
			}
			// Stores only the path. The image is loaded by ImgRefreshEnableIcon.
			set
			{
				_thumbImage = value;
			}
		}

		[Browsable(true)]
		public Size ThumbImageSize
		{
			get
			{
				// The designer pins both MinimumSize and MaximumSize of panel_image to 98 x 140,
				// and that is the size thumbnails are scaled to.
				return panel_image.Size;
			}
		}

		[Browsable(true)]
		public int ThumbContentType
		{
			get
			{
				return _contentType;
			}
			set
			{
				// Stored only; nothing in this control reads the value back.
				_contentType = value;
			}
		}

		[Browsable(true)]
		public string ThumbButtonText
		{
			get
			{
				return button_open_content.Text;
			}
			set
			{
				button_open_content.Text = value;
				button_open_content.Invalidate();
			}
		}

		[Browsable(true)]
		public string ThumbButtonEnabledImage
		{
			get
			{
				return button_open_content.ImageButtonSRC;
			}
			// The hover image is set to the same file, so hovering shows no change.
			set
			{
				button_open_content.ImageButtonSRC = value;
				button_open_content.ImageButtonOverSRC = value;
			}
		}

		[Browsable(true)]
		public string ThumbButtonDisabledImage
		{
			get
			{
				return button_open_content.ImageButtonDisableSRC;
			}
			set
			{
				button_open_content.ImageButtonDisableSRC = value;
			}
		}

		[Browsable(true)]
		public event MouseEventHandler OnOpenContent
		{
			// Clicks on the tile, the top panel, the image, the title and the button all raise
			// this event. The delete panel sits in tableLayoutPanelTop, which is not subscribed,
			// and WinForms clicks do not bubble, so a delete click never opens content. Keep
			// remove in step with add.
			add
			{
				MouseClick += value;
				panel_top.MouseClick += value;
				panel_image.MouseClick += value;
				label_inst_name.MouseClick += value;
				button_open_content.MouseClick += value;
			}
			remove
			{
				MouseClick -= value;
				panel_top.MouseClick -= value;
				panel_image.MouseClick -= value;
				label_inst_name.MouseClick -= value;
				button_open_content.MouseClick -= value;
			}
		}

		[Browsable(true)]
		public event MouseEventHandler OnDeleteContent
		{
			add
			{
				// Only the delete icon raises this event, so OnOpenContent and OnDeleteContent
				// never fire for the same click.
				panel_button_delete.MouseClick += value;
			}
			remove
			{
				panel_button_delete.MouseClick -= value;
			}
		}

		/// <summary>
		/// Returns the shared default image for an empty path and on any failure, such as a missing
		/// file, an unreadable format or a zero-sized panel that makes new Bitmap throw. Callers
		/// must never dispose that result.
		/// </summary>
		private static Image GetThumbnailImageFromFile(Size size, string p)
		{
			if (string.IsNullOrEmpty(p))
			{
				return ThumbnailDefaultImage;
			}

			Bitmap bmp = null;
			Graphics graph = null;
			try
			{
				// The target bitmap has the panel's size, and the source is stretched to fill it
				// without keeping its aspect ratio. For example, a 400 x 300 picture is drawn into
				// 98 x 140.
				bmp = new Bitmap(size.Width, size.Height);
				graph = Graphics.FromImage(bmp);
				graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
				
				// Image.FromFile keeps the file locked until it is disposed, so the using releases
				// it once drawing is done.
				using (var img = Image.FromFile(p))
				{
					graph.DrawImage(img, 0, 0, size.Width, size.Height);
					// The Graphics is released before bmp is returned, so the bitmap is no longer
					// in use for drawing. If FromFile or DrawImage throws first, the catch block
					// disposes both objects instead.
					graph.Dispose();
				}

				// The caller owns this new bitmap and must dispose it, unlike the shared default
				// image.
				return bmp;
			}
			catch
			{
				if (graph != null) graph.Dispose();
				if (bmp != null) bmp.Dispose();
				return ThumbnailDefaultImage;
			}
		}

		public void BtnRefreshEnableIcon()
		{
			button_open_content.RefreshEnableIcon();
		}

		public void ImgRefreshEnableIcon()
		{
			panel_image.BackgroundImageLayout = ImageLayout.Stretch;
			// The thumbnail shown so far is the tile's own, unless it is the shared default image.
			Image previous = panel_image.BackgroundImage;

			try
			{
				// Receives either a new bitmap already sized to the panel or the shared default
				// image, never null.
				var img = GetThumbnailImageFromFile(panel_image.Size, ThumbImage);

				// The default image is one static instance shared by every tile, so only a freshly
				// scaled bitmap is disposed here. GetThumbnailImage returns a new image, so
				// disposing the source afterwards is fine.
				if (!ReferenceEquals(img, ThumbnailDefaultImage))
				{
					using (img)
					{
						// img already has the panel's size, so this produces a same-sized copy
						// that outlives the using block.
						panel_image.BackgroundImage = img.GetThumbnailImage(panel_image.Width, panel_image.Height, null, IntPtr.Zero);
					}
				}
				else
				{
					// Even the default image is copied here. The panel therefore holds the shared
					// instance only when the catch block below runs.
					panel_image.BackgroundImage = img.GetThumbnailImage(panel_image.Width, panel_image.Height, null, IntPtr.Zero);
				}
			}
			catch
			{
				// The shared instance is assigned directly here, which is why the disposal check
				// below compares against it.
				panel_image.BackgroundImage = ThumbnailDefaultImage;
			}
			// The old image is disposed only after the new one is assigned, so the panel never
			// paints a disposed image.
			if (previous != null && !ReferenceEquals(previous, ThumbnailDefaultImage))
			{
				previous.Dispose();
			}

			panel_image.Invalidate();
		}

		/// <summary>
		/// WM_NCHITTEST never reaches base.WndProc. Inside a ThumbsViewer the result -1
		/// (HTTRANSPARENT) sends hit-testing to the window underneath; elsewhere the message is
		/// returned with its result unchanged.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_NCHITTEST)
			{
				if (!Utility.FindControlParentExists(this, typeof(ThumbsViewer)))
				{
					return;
				}

				m.Result = new IntPtr(-1);
			}
			else
			{
				// Every message other than WM_NCHITTEST gets the normal UserControl handling.
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Size is set first so that the image and the icon are rendered for the new dimensions.
		/// </summary>
		public void ResizeControl(Size new_size)
		{
			// Setting Size is what drives the resize; the image is then re-rendered at
			// panel_image.Size.
			Size = new_size;
			ImgRefreshEnableIcon();
			BtnRefreshEnableIcon();
		}

		public void ResizeControl(float f_min, float f_W, float f_H)
		{
			// Utility.GetSized works out the new size from the current Size and the two factors.
			// f_min is not passed on.
			Size = Utility.GetSized(Size, f_W, f_H);
			ImgRefreshEnableIcon();
			BtnRefreshEnableIcon();
		}

		public void FixCompensativeControl()
		{
		}

		/// <summary>
		/// Callers that drive ISizedControl layouts must not use the compensative methods on this
		/// control, because each of them throws.
		/// </summary>
		public void ResizeCompensativeHorizontal()
		{
			throw new NotSupportedException();
		}

		public void ResizeCompensativeVertical()
		{
			throw new NotSupportedException();
		}

		public void ResizeCompensativeComplete()
		{
			throw new NotSupportedException();
		}
		
		public void MoveControlCompensativeHorizontal()
		{
			throw new NotSupportedException();
		}

		public void MoveControlCompensativeVertical()
		{
			throw new NotSupportedException();
		}

		public void MoveControlCompensativeComplete()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Only direct children are visited. Deeper controls are reached only through those
		/// children's own implementations.
		/// </summary>
		public void ResizeFontControl(float f_min)
		{
			foreach (Control ctrl in Controls)
			{
				if (ctrl is ISizedControl sizedControl)
				{
					sizedControl.ResizeFontControl(f_min);
				}
			}
		}

		public List<Font> GetControlsFont()
		{
			// Only children that implement ISizedControl contribute fonts. This control's own Font
			// is not included.
			var fonts = new List<Font>();

			foreach (Control ctrl in Controls)
			{
				if (ctrl is ISizedControl sizedControl)
				{
					fonts.AddRange(sizedControl.GetControlsFont());
				}
			}

			return fonts;
		}

		public bool IsResized()
		{
			return _isResized;
		}

		public void SetResized(bool is_resized)
		{
			_isResized = is_resized;
		}

		/// <summary>
		/// Returns a new, empty list on every call.
		/// </summary>
		public List<Control> GetControls()
		{
			return new List<Control>();
		}

		public void MoveControl(Point new_location, float f_min, float f_W, float f_H)
		{
			// Moving does not set _isMoved; callers that track movement call SetMoved themselves.
			Location = Utility.GetMoved(new_location, f_W, f_H);
		}

		public bool IsMoved()
		{
			return _isMoved;
		}

		public void SetMoved(bool is_moved)
		{
			_isMoved = is_moved;
		}

		/// <summary>
		/// Unknown attribute names are ignored. Image values are taken relative to path_images.
		/// </summary>
		public void SetPropertyLayout(string attrName, string attrValue, string path_images)
		{
			// Each name is checked separately with an exact, case-sensitive comparison, so
			// "Backcolor" matches nothing. A name that appears more than once in a style file is
			// simply applied again, and the last value wins.
			if (attrName == "button-backcolor")
			{
				button_open_content.BackColor = Utility.StringToColor(attrValue);
			}

			if (attrName == "button-image")
			{
				// Goes through ThumbButtonEnabledImage, so the hover image changes as well. If
				// attrValue is a rooted path, Path.Combine returns it as it is and ignores
				// path_images.
				ThumbButtonEnabledImage = System.IO.Path.Combine(path_images, attrValue);
			}

			if (attrName == "button-text")
			{
				ThumbButtonText = attrValue;
			}

			if (attrName == "label-backcolor")
			{
				label_inst_name.BackColor = Utility.StringToColor(attrValue);
			}

			if (attrName == "label-text")
			{
				// Writes the label directly, which amounts to the same as setting ThumbTitle.
				label_inst_name.Text = attrValue;
			}

			if (attrName == "backcolor")
			{
				BackColor = Utility.StringToColor(attrValue);
			}

			if (attrName == "thumbnail_image")
			{
				// Only the path changes here; the preview stays the same until
				// ImgRefreshEnableIcon runs.
				ThumbImage = System.IO.Path.Combine(path_images, attrValue);
			}
		}

		public void SetControlAttributes(List<ControlAttribute> ControlAttributes)
		{
			// Keeps the caller's list itself, so later changes made by the caller show up here.
			_controlAttributes = ControlAttributes;
		}

		public void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images)
		{
			// For example "styleimage_logo" is stored under the name "logo". Other attribute names
			// are ignored.
			if (attrName.StartsWith(PersonalStyleImage.PersonalStyleImage_TAG))
			{
				AddPersonalStyleImage(new PersonalStyleImage(attrName.Substring(PersonalStyleImage.PersonalStyleImage_TAG.Length), System.IO.Path.Combine(path_images, attrValue)));
			}
		}

		public void AddPersonalStyleImage(PersonalStyleImage personalStyleImage)
		{
			// Duplicates are allowed. GetPersonalStyleImagePath returns the first one added with a
			// matching name, or null when there is none.
			_personalStyleImages.Add(personalStyleImage);
		}

		public PersonalStyleImage GetPersonalStyleImagePath(string image_name)
		{
			return _personalStyleImages.Find(p => p.Image_Name == image_name);
		}

		public void SetRestyleInformation(bool isAxone4, string path_images)
		{
			_isAxone4 = isAxone4;
			_pathImages = path_images;
		}

		public void SetRTLStyle(bool rtlLayout)
		{
			// RightToLeft is set on each named child as well as on the tile, rather than relying
			// on inheritance from the parent.
			RightToLeft                    = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			tableLayoutPanelTop.RightToLeft = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			panel_container.RightToLeft    = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			panel_bottom.RightToLeft       = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			panel_center.RightToLeft       = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			panel_image.RightToLeft        = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			panel_top.RightToLeft          = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			label_inst_name.RightToLeft    = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
			button_open_content.RightToLeft = rtlLayout ? RightToLeft.Yes : RightToLeft.No;
		}

		public void SetLang(string lang)
		{
		
		}

		public void SetLogTracer(LogTracer logTracer)
		{
			_logTracer = logTracer;
		}

		public void PrintDebugTrace(string message)
		{
			_logTracer?.Trace_Debug(message);
		}

		protected override void Dispose(bool disposing)
		{
			// The child controls are disposed by base.Dispose through the Controls collection.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Height 282 = 1 + top 180 + centre 50 + bottom 50 + 1, with the panels at y 1, 181 and
		/// 231. Width 142 = 140 + 1 on each side.
		/// </summary>
		private void InitializeComponent()
		{
			panel_container = new TGR3Panel();
			panel_center = new TGR3Panel();
			label_inst_name = new TGR3LabelIDC4();
			panel_bottom = new TGR3Panel();
			button_open_content = new TGR3ButtonIDC4();
			panel_top = new TGR3Panel();
			tableLayoutPanelTop = new TGR3TableLayoutPanel();
			panel_button_delete = new TGR3PanelNoSize();
			panel_image = new TGR3Panel();
			panel_container.SuspendLayout();
			panel_center.SuspendLayout();
			panel_bottom.SuspendLayout();
			panel_top.SuspendLayout();
			tableLayoutPanelTop.SuspendLayout();
			SuspendLayout();

			panel_container.BackColor = Color.FromArgb(51, 51, 51);
			panel_container.BorderColor = Color.White;
			panel_container.BorderStyle = TipoBordo.None;
			panel_container.Bordo = TipoBordo.None;
			panel_container.Childs_Dimensionables = true;
			panel_container.Controls.Add(panel_center);
			panel_container.Controls.Add(panel_bottom);
			panel_container.Controls.Add(panel_top);
			panel_container.DimensionType = ChangeDimensionType.Proportional;
			panel_container.Dock = DockStyle.Fill;
			panel_container.Location = new Point(0, 0);
			panel_container.LocationType = ChangeLocationType.Proportional;
			panel_container.Name = "panel_container";
			panel_container.Size = new Size(142, 282);
			panel_container.TabIndex = 0;

			panel_center.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel_center.BackColor = Color.White;
			panel_center.BorderColor = Color.FromArgb(51, 51, 51);
			panel_center.BorderStyle = TipoBordo.None;
			panel_center.Bordo = TipoBordo.None;
			panel_center.Childs_Dimensionables = true;
			panel_center.Controls.Add(label_inst_name);
			panel_center.DimensionType = ChangeDimensionType.Proportional;
			panel_center.Location = new Point(1, 181);
			panel_center.LocationType = ChangeLocationType.Proportional;
			panel_center.Margin = new Padding(0);
			panel_center.MaximumSize = new Size(140, 50);
			panel_center.MinimumSize = new Size(140, 50);
			panel_center.Name = "panel_center";
			panel_center.Size = new Size(140, 50);
			panel_center.TabIndex = 20;

			label_inst_name.AutoEllipsis = true;
			label_inst_name.BorderColor = Color.White;
			label_inst_name.DimensionType = ChangeDimensionType.Proportional;
			label_inst_name.Font = new Font("Verdana", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label_inst_name.LabelBorderStyle = TipoBordo.None;
			label_inst_name.Location = new Point(5, 5);
			label_inst_name.LocationType = ChangeLocationType.Isotropic;
			label_inst_name.Name = "label_inst_name";
			label_inst_name.Size = new Size(130, 40);
			label_inst_name.StileTesto = StileTestoLabel.ToUpper;
			label_inst_name.TabIndex = 9;
			label_inst_name.Text = "NOME CONTENUTO";
			label_inst_name.TextAlign = ContentAlignment.MiddleLeft;

			panel_bottom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel_bottom.BackColor = Color.White;
			panel_bottom.BorderColor = Color.White;
			panel_bottom.BorderStyle = TipoBordo.None;
			panel_bottom.Bordo = TipoBordo.None;
			panel_bottom.Childs_Dimensionables = true;
			panel_bottom.Controls.Add(button_open_content);
			panel_bottom.DimensionType = ChangeDimensionType.Proportional;
			panel_bottom.Location = new Point(1, 231);
			panel_bottom.LocationType = ChangeLocationType.Proportional;
			panel_bottom.Margin = new Padding(0);
			panel_bottom.MaximumSize = new Size(140, 50);
			panel_bottom.MinimumSize = new Size(140, 50);
			panel_bottom.Name = "panel_bottom";
			panel_bottom.Size = new Size(140, 50);
			panel_bottom.TabIndex = 19;

			button_open_content.AutoEllipsis = true;
			button_open_content.BackColor = Color.White;
			button_open_content.BK_COLOR = Color.White;
			button_open_content.BK_COLOR_SELECT = Color.FromArgb(250, 198, 28);
			button_open_content.BorderColor = Color.White;
			button_open_content.BorderStyle = TipoBordo.None;
			button_open_content.ConcatDirection = ConcatDirection.Vertical;
			button_open_content.ConcatLabel = "";
			button_open_content.ConcatNum = 0;
			button_open_content.ConcatOrder = 0;
			button_open_content.Cursor = Cursors.Hand;
			button_open_content.FlatAppearance.BorderColor = Color.White;
			button_open_content.FlatAppearance.MouseDownBackColor = Color.FromArgb(250, 198, 28);
			button_open_content.FlatAppearance.MouseOverBackColor = Color.FromArgb(250, 198, 28);
			button_open_content.FlatStyle = FlatStyle.Flat;
			button_open_content.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
			button_open_content.FORE_COLOR = Color.FromArgb(51, 51, 51);
			button_open_content.FORE_COLOR_SELECT = Color.FromArgb(51, 51, 51);
			button_open_content.ForeColor = Color.FromArgb(51, 51, 51);
			button_open_content.ImageAlign = ContentAlignment.TopLeft;
			button_open_content.ImageButtonDisableSRC = "";
			button_open_content.ImageButtonOverSRC = "";
			button_open_content.ImageButtonSRC = "";
			button_open_content.KeepForecolor = false;
			button_open_content.Location = new Point(5, 5);
			button_open_content.Name = "button_open_content";
			button_open_content.Size = new Size(130, 40);
			button_open_content.TabIndex = 0;
			button_open_content.Text = "PDF/VIDEO";
			button_open_content.TextAlign = ContentAlignment.MiddleLeft;
			button_open_content.TextImageRelation = TextImageRelation.ImageBeforeText;
			button_open_content.UseVisualStyleBackColor = false;

			panel_top.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel_top.BackColor = Color.White;
			panel_top.BorderColor = Color.FromArgb(51, 51, 51);
			panel_top.BorderStyle = TipoBordo.None;
			panel_top.Bordo = TipoBordo.None;
			panel_top.Childs_Dimensionables = true;
			panel_top.Controls.Add(tableLayoutPanelTop);
			panel_top.Controls.Add(panel_image);
			panel_top.DimensionType = ChangeDimensionType.Proportional;
			panel_top.Location = new Point(1, 1);
			panel_top.LocationType = ChangeLocationType.Proportional;
			panel_top.Margin = new Padding(0);
			panel_top.MaximumSize = new Size(140, 180);
			panel_top.MinimumSize = new Size(140, 180);
			panel_top.Name = "panel_top";
			panel_top.Size = new Size(140, 180);
			panel_top.TabIndex = 18;

			tableLayoutPanelTop.ColumnCount = 1;
			tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanelTop.Controls.Add(panel_button_delete, 0, 0);
			tableLayoutPanelTop.Dock = DockStyle.Top;
			tableLayoutPanelTop.Location = new Point(0, 0);
			tableLayoutPanelTop.Margin = new Padding(0);
			tableLayoutPanelTop.Name = "tableLayoutPanelTop";
			tableLayoutPanelTop.RowCount = 1;
			tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanelTop.Size = new Size(140, 20);
			tableLayoutPanelTop.TabIndex = 3;

			panel_button_delete.BackgroundImage = Resources.Chiudi_20_A;
			panel_button_delete.BackgroundImageLayout = ImageLayout.None;
			panel_button_delete.Bordo = TipoBordo.None;
			panel_button_delete.Cursor = Cursors.Hand;
			panel_button_delete.Dock = DockStyle.Right;
			panel_button_delete.Location = new Point(120, 0);
			panel_button_delete.Margin = new Padding(0);
			panel_button_delete.Name = "panel_button_delete";
			panel_button_delete.Size = new Size(20, 20);
			panel_button_delete.TabIndex = 4;

			panel_image.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel_image.BorderColor = Color.FromArgb(51, 51, 51);
			panel_image.BorderStyle = TipoBordo.All;
			panel_image.Bordo = TipoBordo.All;
			panel_image.Childs_Dimensionables = true;
			panel_image.DimensionType = ChangeDimensionType.Proportional;
			panel_image.Location = new Point(21, 20);
			panel_image.LocationType = ChangeLocationType.Proportional;
			panel_image.MaximumSize = new Size(98, 140);
			panel_image.MinimumSize = new Size(98, 140);
			panel_image.Name = "panel_image";
			panel_image.Size = new Size(98, 140);
			panel_image.TabIndex = 2;

			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(panel_container);
			DoubleBuffered = true;
			Font = new Font("Verdana", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(0);
			MinimumSize = new Size(142, 282);
			Name = "ThumbnailControl";
			Size = new Size(142, 282);

			panel_container.ResumeLayout(false);
			panel_center.ResumeLayout(false);
			panel_bottom.ResumeLayout(false);
			panel_top.ResumeLayout(false);
			tableLayoutPanelTop.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
