/*
 * Shows the GarveTec controls in real forms through the Ui helpers (show, pump, click, drag,
 * xdotool typing, pixel reads) and builds Resizers from inline style XML through TestFiles. The
 * cases cover the thumbnail, the InputCombo, style attributes with log tracing, label text styles,
 * and dragging a window by a movable control. The keyboard and the device are chosen through
 * AX4_KEYBOARD_SIZE and CHECKEMBEDDED_DEVICE. These variables are process-wide, so each test that
 * sets one clears it in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarveTec;
using GarveTec.Controls;
using LogTracerPack;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// Walks depth-first, yielding each child before its own children. The tests pair it with
    /// OfType and Single, so exactly one inner control of that type must exist.
    /// </summary>
    private static IEnumerable<Control> Descendants(Control control)
    {
        foreach (Control child in control.Controls)
        {
            yield return child;
            foreach (Control descendant in Descendants(child))
                yield return descendant;
        }
    }

    /// <summary>
    /// The form's name matters: a style section is matched to the form by it, as StyleForm and
    /// DragForm show.
    /// </summary>
    private static Form NewForm(string name, Point location, Size size, params Control[] controls)
    {
        Form form = new Form { Name = name, Location = location, Size = size };
        form.Controls.AddRange(controls);
        return form;
    }

    [Fact]
    public void ThumbnailShowsItsTitleAndImageAndRaisesItsEvents()
    {
        string red = TestFiles.Image(TestFiles.NewFolder(), "red.png", 30, 40, Color.Red);
        ThumbnailControl thumbnail = new ThumbnailControl(null, "255;255;255", "Strumento", "/manuale.pdf", 1, red, " PDF", "", "");
        int opened = 0, deleted = 0;
        thumbnail.OnOpenContent += (sender, e) => opened++;
        thumbnail.OnDeleteContent += (sender, e) => deleted++;
        using (Form form = Ui.Show(NewForm("ThumbForm", new Point(50, 50), new Size(400, 400), thumbnail)))
        {
            // Pumping lets the form paint before pixels are read.
            thumbnail.ResizeControl(new Size(142, 282));
            Ui.Pump(200);

            Assert.Equal("STRUMENTO", thumbnail.ThumbTitle);
            TGR3ButtonIDC4 button = Descendants(thumbnail).OfType<TGR3ButtonIDC4>().Single();
            Assert.Equal(" PDF", button.Text);
            // The button has no image until an enabled image is set and BtnRefreshEnableIcon runs.
            // After that, the 30x40 image is fitted into the button's client area by
            // GetSizeIntoContainer.
            Assert.Null(button.Image);
            thumbnail.ThumbButtonEnabledImage = red;
            thumbnail.BtnRefreshEnableIcon();
            Assert.Equal(Utility.GetSizeIntoContainer(button.ClientSize, new Size(30, 40)), button.Image.Size);
            // x 71 is the middle of the 142-wide tile. The point lies in the image area: red while
            // the image is loaded, the flat grey d9d9d9 once ThumbImage is empty.
            Point image = thumbnail.PointToScreen(new Point(71, 91));
            Assert.Equal(Color.Red.ToArgb(), Ui.PixelAt(image).ToArgb());

            thumbnail.ThumbImage = "";
            thumbnail.ResizeControl(new Size(142, 282));
            Ui.Pump(200);
            Assert.Equal(Color.FromArgb(0xd9, 0xd9, 0xd9).ToArgb(), Ui.PixelAt(image).ToArgb());

            // A click on the image raises only OnOpenContent. The TGR3PanelNoSize in the tile
            // raises only OnDeleteContent, so opened stays 1.
            Ui.Click(image);
            Assert.Equal(1, opened);
            Ui.Click(Ui.Center(Descendants(thumbnail).OfType<TGR3PanelNoSize>().Single()));
            Assert.Equal(1, deleted);
            Assert.Equal(1, opened);
        }
    }

    /// <summary>
    /// Valore is an int here and a string in the example program; the data source takes either.
    /// </summary>
    public class Item
    {
        public string Testo { get; set; }
        public int Valore { get; set; }
    }

    [Theory]
    [InlineData("it-IT", "1,5-")]
    [InlineData("en-GB", "15.-")]
    [InlineData(null, "15-")]
    public void InputComboLetThroughDigitsMinusAndTheDecimalSeparatorOfItsLang(string lang, string typed)
    {
        // The typed text is 1,5a.-. The letter always goes, digits and minus stay, and only the
        // separator of Lang survives: it-IT keeps the comma, en-GB the point, no language neither.
        // The one click gives one OnInputMouseUp, and the inner box is expected to be 84 pixels
        // high.
        InputCombo input = new InputCombo { Location = new Point(10, 10), Lang = lang };
        int mouseUps = 0;
        input.OnInputMouseUp += (sender, e) => mouseUps++;
        using (Form form = Ui.Show(NewForm("InputForm", new Point(50, 50), new Size(500, 200), input)))
        {
            TextBox textBox = Descendants(input).OfType<TGR3TextBoxWithHeight>().Single();
            Point at = Ui.Center(textBox);
            Ui.Xdotool(string.Format("mousemove {0} {1} click 1 type 1,5a.-", at.X, at.Y));

            Assert.Equal(typed, input.TextValue);
            Assert.Equal(1, mouseUps);
            Assert.Equal(84, textBox.Height);
        }
    }

    [Fact]
    public void InputComboListsItsItemsRaisesItsEventsAndResizesItsFonts()
    {
        InputCombo input = new InputCombo();
        int selected = 0, changed = 0;
        input.OnInputComboSelect += (sender, e) => selected++;
        input.OnInputTextChange += (sender, e) => changed++;
        using (Form form = Ui.Show(NewForm("ListForm", new Point(50, 50), new Size(500, 200), input)))
        {
            input.ComboDataSource = new List<Item> { new Item { Testo = "Uno", Valore = 1 }, new Item { Testo = "Due", Valore = 2 } };
            ComboBox combo = Descendants(input).OfType<TGR3Combobox>().Single();
            // Selecting through the inner combo is reported by the InputCombo. The select event
            // may fire more than once, hence at least one, while setting TextValue raises exactly
            // one text change.
            combo.SelectedIndex = 1;
            input.TextValue = "3,5";

            Assert.Equal(1, input.SelectedIndex);
            Assert.Equal(2, ((Item)input.SelectedItem).Valore);
            Assert.Equal("Due", combo.GetItemText(input.SelectedItem));
            Assert.True(selected >= 1);
            Assert.Equal(1, changed);

            // With factor 2, both the text box and the combo are expected at 16.5 points.
            input.ResizeFontControl(2f);
            Assert.Equal(16.5f, Descendants(input).OfType<TGR3TextBoxWithHeight>().Single().Font.SizeInPoints, 2);
            Assert.Equal(16.5f, combo.Font.SizeInPoints, 2);
        }
    }

    [Fact]
    public void StyleFilesStyleTheControlsAndHandThemTheLogTracer()
    {
        string log = Path.Combine(TestFiles.NewFolder(), "controls.log");
        LogTracer logTracer = new LogTracer(log, true, true);
        // Each element names one control and tries its attributes on it. plain and other have no
        // entries and keep their defaults.
        Resizer resizer = TestFiles.Resizer("<style><StyleForm>" +
            "<label textstyle=\"ToUpper\" text=\"styled label\" textalign=\"MiddleRight\" textcolor=\"255;0;0\" backcolor=\"0;0;255\" borderstyle=\"All\" bordercolor=\"0;255;0\" fontstyle=\"Italic\" styleimage_logo=\"logo.png\"/>" +
            "<check backcolor=\"1;2;3\" forecolor=\"4;5;6\" focusbackcolor=\"7;8;9\" focusforecolor=\"10;11;12\" disabledbackcolor=\"13;14;15\" disabledforecolor=\"16;17;18\"/>" +
            "<picture image=\"red.png\"/><fixed back_image=\"red.png\" back_image_layout=\"Zoom\"/>" +
            "</StyleForm></style>", "<layout/>", "<layout/>", 1024, 768, logTracer, true);
        TGR3LabelIDC4 label = new TGR3LabelIDC4 { Name = "label", Location = new Point(10, 10), Size = new Size(100, 30) };
        TGR3CheckBox check = new TGR3CheckBox { Name = "check", Location = new Point(10, 60), Size = new Size(100, 20) };
        TGR3PictureBox picture = new TGR3PictureBox { Name = "picture", Location = new Point(10, 100), Size = new Size(50, 50) };
        TGR3PanelNoSize fixedPanel = new TGR3PanelNoSize { Name = "fixed", Location = new Point(200, 10), Size = new Size(60, 60) };
        TGR3TableLayoutPanel table = new TGR3TableLayoutPanel { Name = "table", Location = new Point(200, 100), Size = new Size(200, 100) };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
        TGR3CheckBox plain = new TGR3CheckBox { Name = "plain", Location = new Point(10, 160), Size = new Size(100, 20) };
        Button other = new Button { Name = "other", Location = new Point(10, 200) };
        using (Form form = Ui.Show(NewForm("StyleForm", Point.Empty, new Size(800, 600), label, check, picture, fixedPanel, table, plain, other)))
        {
            resizer.ResizeAllComponents(form);
            Ui.Pump(200);

            // textstyle ToUpper changes the text attribute's value. The pixel at the label's
            // corner is the green border, and two pixels in it is the blue back colour.
            Assert.Equal("STYLED LABEL", label.Text);
            Assert.Equal(ContentAlignment.MiddleRight, label.TextAlign);
            Assert.Equal(FontStyle.Italic, label.Font.Style);
            Assert.Equal(Color.Lime.ToArgb(), Ui.PixelAt(label.PointToScreen(Point.Empty)).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Ui.PixelAt(label.PointToScreen(new Point(2, 2))).ToArgb());
            Assert.EndsWith("logo.png", label.GetPersonalStyleImagePath("logo").Image_Complete_Path);

            // Disabling switches to the disabled colours at once. Focus goes to another control
            // first so the check box gets a real enter, then moves away again for the normal
            // colours.
            Assert.Equal(Color.FromArgb(1, 2, 3), check.BackColor);
            check.Enabled = false;
            Assert.Equal(Color.FromArgb(13, 14, 15), check.BackColor);
            Assert.Equal(Color.FromArgb(16, 17, 18), check.ForeColor);
            check.Enabled = true;
            other.Focus();
            Ui.Pump(100);
            check.Focus();
            Ui.Pump(100);
            Assert.Equal(Color.FromArgb(7, 8, 9), check.BackColor);
            Assert.Equal(Color.FromArgb(10, 11, 12), check.ForeColor);
            other.Focus();
            Ui.Pump(100);
            Assert.Equal(Color.FromArgb(1, 2, 3), check.BackColor);
            // Without style colours a focused check box still shows its text.
            plain.Focus();
            Ui.Pump(100);
            Assert.Equal(Color.White, plain.BackColor);
            Assert.Equal(Color.Black, plain.ForeColor);

            // Both images keep their own 20x10 size. The fixed panel keeps its 60x60 while the
            // table grows by 1.28, the ratio of the 1024x768 screen to the 800x600 form: 200x100
            // becomes 256x128 and its 100-pixel column becomes 128.
            Assert.Equal(new Size(20, 10), picture.Image.Size);
            Assert.Equal(ImageLayout.Zoom, fixedPanel.BackgroundImageLayout);
            Assert.Equal(new Size(20, 10), fixedPanel.BackgroundImage.Size);
            Assert.Equal(new Size(60, 60), fixedPanel.Size);
            Assert.Equal(new Size(256, 128), table.Size);
            Assert.Equal(128, table.ColumnStyles[0].Width);

            // Each of the five styled controls is expected right-to-left and writes one DEBUG
            // line. StopLog comes before the file is read, and exactly five such lines must be in
            // it.
            foreach (Control control in new Control[] { label, check, picture, fixedPanel, table })
            {
                Assert.Equal(RightToLeft.Yes, control.RightToLeft);
                ((ILoggableControl)control).PrintDebugTrace("traced by " + control.Name);
            }
            logTracer.StopLog();
            Assert.Equal(5, File.ReadAllLines(log).Count(line => line.StartsWith("[DEBUG]") && line.Contains(": traced by ")));
        }
    }

    [Theory]
    [InlineData(StileTestoLabel.Normal, "mIxed Case")]
    [InlineData(StileTestoLabel.ToUpper, "MIXED CASE")]
    [InlineData(StileTestoLabel.ToLower, "mixed case")]
    [InlineData(StileTestoLabel.FirstUpper, "Mixed case")]
    public void LabelTextFollowsItsTextStyle(StileTestoLabel style, string shown)
    {
        // The style is set before the text, and the text is transformed as it is assigned;
        // FirstUpper raises the first letter and lowers the rest.
        TGR3LabelIDC4 label = new TGR3LabelIDC4 { StileTesto = style, Text = "mIxed Case" };
        Assert.Equal(shown, label.Text);
    }

    public static readonly TheoryData<string> MovableControls = new TheoryData<string>
    {
        "TGR3LabelIDC4", "TGR3PanelNoSize", "TGR3PictureBox", "TGR3TableLayoutPanel"
    };

    private static Control Movable(string type)
    {
        // Made from its type name in the Resizer's assembly, named grip to match the style
        // entries, and painted gray.
        Control control = (Control)Activator.CreateInstance(typeof(Resizer).Assembly.GetType("GarveTec.Controls." + type));
        control.Name = "grip";
        control.Location = new Point(10, 10);
        control.Size = new Size(100, 50);
        control.BackColor = Color.Gray;
        return control;
    }

    [Theory]
    [MemberData(nameof(MovableControls))]
    public void AMovableControlDragsItsWindowByTheCaption(string type)
    {
        Control grip = Movable(type);
        Resizer resizer = TestFiles.Resizer("<style><DragForm><grip set_movable=\"1\"/></DragForm></style>", 800, 600);
        using (Form form = Ui.Show(NewForm("DragForm", new Point(100, 100), new Size(400, 300), grip)))
        {
            resizer.ResizeAllComponents(form);

            Ui.Drag(Ui.Center(grip), Ui.Center(grip) + new Size(60, 40));

            // A drag of 60,40 moves the form from 100,100 to 160,140.
            Assert.Equal(new Point(160, 140), form.Location);
        }
    }

    [Theory]
    [MemberData(nameof(MovableControls))]
    public void OverAShownKeyboardTheWindowSlidesNoFurtherThanItsHeight(string type)
    {
        Control grip = Movable(type);
        Resizer resizer = TestFiles.Resizer("<style/>");
        // With a 150-high keyboard, dragging up by 250 stops the form at -150, the keyboard's
        // height. Dragging down by 400 stops it at its starting top, 0.
        Environment.SetEnvironmentVariable("AX4_KEYBOARD_SIZE", "1024x150");
        try
        {
            using (Form form = Ui.Show(NewForm("SlideForm", new Point(0, 0), new Size(400, 300), grip)))
            {
                resizer.ResizeAllComponents(form);
                grip.Location = new Point(10, 200);

                Ui.Drag(Ui.Center(grip), Ui.Center(grip) - new Size(0, 250));
                Assert.Equal(new Point(0, -150), form.Location);

                Ui.Drag(Ui.Center(grip), Ui.Center(grip) + new Size(0, 400));
                Assert.Equal(Point.Empty, form.Location);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("AX4_KEYBOARD_SIZE", null);
        }
    }

    // The four-argument layout hands the controls "embedded" from the device check: a window of
    // an embedded device that is not an Axone4 doesn't move by the caption.
    [Theory]
    [InlineData(null, 160, 140)]
    [InlineData("EMBEDDED", 100, 100)]
    public void MovingOnlyOnAxone4LeavesTheWindowsOfOtherEmbeddedDevicesInPlace(string device, int x, int y)
    {
        Control grip = Movable("TGR3LabelIDC4");
        string style = Path.Combine(TestFiles.NewFolder(), "style.xml");
        File.WriteAllText(style, "<style><DeviceForm><grip set_movable=\"1\"/></DeviceForm></style>");
        // CheckEmbedded reads the variable once, when it is made, so it is set before the Resizer
        // is built and lays out the form. Without it the form moves by 60,40; with EMBEDDED it
        // stays at 100,100.
        Environment.SetEnvironmentVariable("CHECKEMBEDDED_DEVICE", device);
        try
        {
            Resizer resizer = new Resizer(style, 800, 600, "landscape.xml", "portrait.xml", Path.GetDirectoryName(style));
            using (Form form = Ui.Show(NewForm("DeviceForm", new Point(100, 100), new Size(400, 300), grip)))
            {
                resizer.ResizeAllComponents(form, form, false, true);
                Ui.Drag(Ui.Center(grip), Ui.Center(grip) + new Size(60, 40));
                Assert.Equal(new Point(x, y), form.Location);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("CHECKEMBEDDED_DEVICE", null);
        }
    }

    [Fact]
    public void AMovableControlDragsTheContainerItIsLaidOutWith()
    {
        Control grip = Movable("TGR3LabelIDC4");
        Resizer resizer = TestFiles.Resizer("<style><ChildForm><grip set_movable=\"1\"/></ChildForm></style>", 800, 600);
        using (Form container = Ui.Show(NewForm("Shell", new Point(50, 50), new Size(300, 200))))
        using (Form form = Ui.Show(NewForm("ChildForm", new Point(500, 400), new Size(200, 150), grip)))
        {
            // With the container given, the drag moves the Shell form from 50,50 to 90,80 and
            // leaves the form holding the grip at 500,400.
            resizer.ResizeAllComponents(form, container);

            Ui.Drag(Ui.Center(grip), Ui.Center(grip) + new Size(40, 30));

            Assert.Equal(new Point(90, 80), container.Location);
            Assert.Equal(new Point(500, 400), form.Location);
        }
    }
}
