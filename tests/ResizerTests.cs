/*
 * Checks the Resizer by writing style, landscape and portrait XML files with TestFiles.Resizer and
 * building a borderless form with named children. Ui.Show puts the form on screen before a single
 * Resizer call, and its results are read back from the controls. XML sections are matched by form
 * name, by form type (the container interface) and by control type. The default resizer size is
 * 1024×768, so the 800×600 base gives a factor of 1.28 on both axes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveTec;
using GarveTec.Controls;
using GarveTec.Forms;
using Xunit;

/// <summary>
/// Empty apart from the interface, so the TGR3FormContainer sections of the XML apply to forms of
/// this type.
/// </summary>
public class ContainerForm : TGR3FormBase, ITGR3FormContainer
{
}

public class ResizerTests
{
    /// <summary>
    /// The name is what the XML elements match; the generic return keeps the control's own type for
    /// the assertions.
    /// </summary>
    private static T Add<T>(Control parent, T control, string name, int x, int y, int width, int height) where T : Control
    {
        control.Name = name;
        control.Location = new Point(x, y);
        control.Size = new Size(width, height);
        parent.Controls.Add(control);
        return control;
    }

    /// <summary>
    /// The form's name selects its section in the style and layout files.
    /// </summary>
    private static Form NewForm(Form form, string name, int width, int height)
    {
        form.Name = name;
        form.Location = Point.Empty;
        form.Size = new Size(width, height);
        return form;
    }

    [Fact]
    public void FirstLayoutScalesFrom800x600AndAppliesEachSection()
    {
        // Arguments are style, landscape and portrait XML; on the landscape screen only the
        // landscape layout shows up.
        Resizer resizer = TestFiles.Resizer(
            "<style><Controls><TGR3ButtonIDC4 color=\"0;0;255\"/></Controls>" +
            "<TGR3FormContainer><title textcolor=\"255;0;0\" text=\"form type\"/></TGR3FormContainer>" +
            "<MainForm><title textstyle=\"ToUpper\" text=\"from style\"/></MainForm></style>",
            "<layout><TGR3FormContainer><check text=\"landscape\"/></TGR3FormContainer><MainForm><ok visible=\"0\"/></MainForm></layout>",
            "<layout><MainForm><check text=\"portrait\"/></MainForm></layout>");
        using (Form form = NewForm(new ContainerForm(), "MainForm", 800, 600))
        {
            TGR3LabelIDC4 title = Add(form, new TGR3LabelIDC4(), "title", 100, 50, 200, 40);
            title.Font = new Font(FontFamily.GenericSansSerif, 10f);
            TGR3CheckBox check = Add(form, new TGR3CheckBox(), "check", 10, 100, 100, 20);
            TGR3ButtonIDC4 ok = Add(form, new TGR3ButtonIDC4(), "ok", 10, 200, 100, 40);
            Ui.Show(form);

            resizer.ResizeAllComponents(form);

            // 800×600 × 1.28 = 1024×768; the title's 200×40 becomes 256×51.2, rounded to 256×51,
            // and 100;50 becomes 128;64.
            Assert.Equal(new Size(1024, 768), form.Size);
            Assert.Equal(new Size(256, 51), title.Size);
            Assert.Equal(new Point(128, 64), title.Location);
            Assert.Equal(12.8f, title.Font.SizeInPoints, 2);
            // Both style sections set the title's text; the form-name value, upper-cased by
            // textstyle, is what remains, while the form-type section's text colour still applies.
            Assert.Equal("FROM STYLE", title.Text);
            Assert.Equal(Color.FromArgb(255, 0, 0), title.ForeColor);
            // 100×20 × 1.28 = 128×25.6, rounded to 128×26.
            Assert.Equal(new Size(128, 26), check.Size);
            // The landscape file's container section supplies the text; the portrait file's text
            // is not used.
            Assert.Equal("landscape", check.Text);
            Assert.Equal(Color.FromArgb(0, 0, 255), ok.BackColor);
            Assert.Equal(new Size(128, 51), ok.Size);
            Assert.False(ok.Visible);
        }
    }

    // NoSize applies the style with factors of 1, so every value is as the style file gives it.
    [Fact]
    public void NoSizeLayoutAppliesEveryGeneralAttributeUnscaled()
    {
        // One element per general attribute: "parent" moves a control into another, and "*" in
        // dimension keeps that side as it is.
        Resizer resizer = TestFiles.Resizer(
            "<style><AttrForm>" +
            "<panel1 color=\"10;20;30\" Padding.Top=\"1\" Padding.Left=\"2\" Padding.Bottom=\"3\" Padding.Right=\"4\"/>" +
            "<child parent=\"panel1\" text=\"moved\" fontsize=\"9.5\" fontstyle=\"Bold\" font=\"255;0;0\" Margin.Top=\"5\" Margin.Left=\"6\" Margin.Bottom=\"7\" Margin.Right=\"8\"/>" +
            "<label dimension=\"300;*\" location=\"40;30\"/>" +
            "<strip dock=\"Top\"/><hidden visible=\"0\"/><anchored anchor=\"Bottom, Right\"/>" +
            "</AttrForm></style>");
        using (Form form = NewForm(new Form(), "AttrForm", 800, 600))
        {
            TGR3Panel panel1 = Add(form, new TGR3Panel(), "panel1", 100, 100, 200, 100);
            Button child = Add(form, new Button(), "child", 10, 10, 80, 30);
            TGR3LabelIDC4 label = Add(form, new TGR3LabelIDC4(), "label", 10, 10, 100, 20);
            Panel strip = Add(form, new Panel(), "strip", 0, 500, 50, 30);
            Button hidden = Add(form, new Button(), "hidden", 0, 0, 10, 10);
            Button anchored = Add(form, new Button(), "anchored", 0, 0, 10, 10);
            Ui.Show(form);

            resizer.ResizeAllComponents_NoSize(form);

            // NoSize leaves the form at 800×600.
            Assert.Equal(new Size(800, 600), form.Size);
            Assert.Equal(Color.FromArgb(10, 20, 30), panel1.BackColor);
            // Padding's constructor takes left, top, right, bottom, so Left=2, Top=1, Right=4,
            // Bottom=3.
            Assert.Equal(new Padding(2, 1, 4, 3), panel1.Padding);
            Assert.Same(panel1, child.Parent);
            Assert.Equal("moved", child.Text);
            Assert.Equal(9.5f, child.Font.SizeInPoints, 2);
            Assert.Equal(FontStyle.Bold, child.Font.Style);
            // The "font" attribute is a colour and sets ForeColor.
            Assert.Equal(Color.FromArgb(255, 0, 0), child.ForeColor);
            Assert.Equal(new Padding(6, 5, 8, 7), child.Margin);
            // "300;*": width 300, height kept at 20.
            Assert.Equal(new Size(300, 20), label.Size);
            Assert.Equal(new Point(40, 30), label.Location);
            Assert.Equal(DockStyle.Top, strip.Dock);
            Assert.False(hidden.Visible);
            Assert.Equal(AnchorStyles.Bottom | AnchorStyles.Right, anchored.Anchor);
        }
    }

    [Fact]
    public void DockCommandsRunInTheirOrder()
    {
        Resizer resizer = TestFiles.Resizer("<style/>",
            "<layout><DockForm><first dock_order_comand=\"B1_F3\"/><second dock_order_comand=\"F2\"/></DockForm></layout>", "<layout/>");
        using (Form form = NewForm(new Form(), "DockForm", 800, 600))
        {
            Panel first = Add(form, new Panel(), "first", 0, 0, 100, 30);
            Panel second = Add(form, new Panel(), "second", 0, 0, 100, 50);
            // Both dock to the top, so their z-order decides which one WinForms stacks first.
            first.Dock = second.Dock = DockStyle.Top;
            Ui.Show(form);

            resizer.ResizeAllComponents(form);

            // WinForms docks in reverse z-order, so second (index 1) takes the top edge and first
            // (index 0) sits just below it.
            Assert.Equal(0, form.Controls.GetChildIndex(first));
            Assert.Equal(1, form.Controls.GetChildIndex(second));
            Assert.Equal(second.Bottom, first.Top);
        }
    }

    [Fact]
    public void ResizeFormLaysTheFormOutAgainOnRotation()
    {
        string style = "<style/>";
        string landscape = "<layout><RotForm><title text=\"landscape\"/></RotForm></layout>";
        string portrait = "<layout><RotForm><title text=\"portrait\"/></RotForm></layout>";
        using (Form form = NewForm(new ContainerForm(), "RotForm", 800, 600))
        {
            TGR3LabelIDC4 title = Add(form, new TGR3LabelIDC4(), "title", 100, 50, 200, 40);
            Ui.Show(form);
            // Landscape layout: text from the landscape file, 200×40 scaled by 1.28 to 256×51.
            TestFiles.Resizer(style, landscape, portrait).ResizeAllComponents(form);
            Assert.Equal("landscape", title.Text);
            Assert.Equal(new Size(256, 51), title.Size);

            using (new TestFiles.ForcePortrait())
            {
                // The resizer is built while the force file exists, so it takes the portrait size
                // 768×1024.
                Resizer rotated = TestFiles.Resizer(style, landscape, portrait);
                Assert.Equal(new Size(768, 1024), rotated.Current_Size);
                rotated.ResizeForm(form);
            }

            Assert.Equal(new Size(768, 1024), form.Size);
            Assert.Equal("portrait", title.Text);
            // Factors 768/800 and 1024/600: 200 → 192 and 40 → 68.27, rounded to 68.
            Assert.Equal(new Size(192, 68), title.Size);
        }
    }

    /// <summary>
    /// Buttons sharing ConcatLabel form one group, ordered by ConcatOrder; 60;60 is a start spot
    /// that the reordering replaces.
    /// </summary>
    private static TGR3ButtonIDC4 GroupButton(Control box, string name, int order, ConcatDirection direction, int width, int height)
    {
        TGR3ButtonIDC4 button = Add(box, new TGR3ButtonIDC4(), name, 60, 60, width, height);
        button.ConcatLabel = "group";
        button.ConcatOrder = order;
        button.ConcatDirection = direction;
        return button;
    }

    [Fact]
    public void ButtonGroupsWrapInsideTheirParentAndCloseTheGapOfAHiddenButton()
    {
        Resizer resizer = TestFiles.Resizer("<style/>");
        using (Form form = NewForm(new Form(), "GroupForm", 400, 300))
        {
            TGR3Panel box = Add(form, new TGR3Panel(), "box", 0, 0, 100, 120);
            // Added in the order 3, 1, 4, 2, so placement must follow ConcatOrder, not add order.
            TGR3ButtonIDC4 b3 = GroupButton(box, "b3", 3, ConcatDirection.Vertical, 50, 40);
            TGR3ButtonIDC4 b1 = GroupButton(box, "b1", 1, ConcatDirection.Vertical, 50, 40);
            TGR3ButtonIDC4 b4 = GroupButton(box, "b4", 4, ConcatDirection.Vertical, 50, 40);
            TGR3ButtonIDC4 b2 = GroupButton(box, "b2", 2, ConcatDirection.Vertical, 50, 40);
            // The first button's place is where the group starts.
            b1.Location = new Point(0, 0);
            Ui.Show(form);

            // Box height 120, buttons 40 high: y 0, 40, 80; a fourth would end at 160, so b4
            // starts a new column at x 50, b1's width.
            resizer.ReorderButtonConcat(form);
            Assert.Equal(new Point(0, 40), b2.Location);
            Assert.Equal(new Point(0, 80), b3.Location);
            Assert.Equal(new Point(50, 0), b4.Location);

            // Hiding b2 closes its gap: b3 moves up to 40 and b4 now fits at 80.
            resizer.SetButtonConcatVisible(form, b2, false);
            Assert.Equal(new Point(0, 40), b3.Location);
            Assert.Equal(new Point(0, 80), b4.Location);

            b1.ConcatNum = 2;
            // After setting ConcatNum to 2 on b1, the group shows columns of two and the box
            // shrinks to 2 × 40 = 80.
            resizer.SetButtonConcatVisible(form, b2, true);
            Assert.Equal(80, box.Height);
            Assert.Equal(new Point(50, 0), b3.Location);
            Assert.Equal(new Point(50, 40), b4.Location);
        }
    }

    // Horizontal groups wrap to a new row, right-to-left ones at the parent's left edge; in a
    // right-to-left layout vertical groups wrap to the left.
    [Theory]
    [InlineData(ConcatDirection.Horizontal, false, 0, 40, 0, 0, 40)]
    [InlineData(ConcatDirection.Horizontal, true, 60, 20, 0, 60, 40)]
    [InlineData(ConcatDirection.Vertical, true, 60, 60, 40, 20, 0)]
    public void ButtonGroupsWrapByTheirDirectionAndLayout(ConcatDirection direction, bool rtlLayout, int firstX, int secondX, int secondY, int thirdX, int thirdY)
    {
        Resizer resizer = TestFiles.Resizer("<style/>", "<layout/>", "<layout/>", 1024, 768, null, rtlLayout);
        using (Form form = NewForm(new Form(), "WrapForm", 400, 300))
        {
            TGR3Panel box = Add(form, new TGR3Panel(), "box", 0, 0, 100, 80);
            TGR3ButtonIDC4 b1 = GroupButton(box, "b1", 1, direction, 40, 40);
            TGR3ButtonIDC4 b2 = GroupButton(box, "b2", 2, direction, 40, 40);
            TGR3ButtonIDC4 b3 = GroupButton(box, "b3", 3, direction, 40, 40);
            b1.Location = new Point(firstX, 0);
            Ui.Show(form);

            // Box 100×80, buttons 40×40: horizontal left-to-right gives 0, 40, then 80 + 40 > 100
            // wraps b3 to 0;40. Vertical right-to-left from x 60 gives 60;0 and 60;40, then 80 +
            // 40 > 80 wraps b3 to a column at 60 − 40 = 20.
            resizer.ReorderButtonConcat(form);

            Assert.Equal(new Point(secondX, secondY), b2.Location);
            Assert.Equal(new Point(thirdX, thirdY), b3.Location);
        }
    }

    /// <summary>
    /// The centre pixel is inside the drawn image whatever margins fitting adds; the cast requires
    /// a Bitmap.
    /// </summary>
    private static Color CenterPixel(Image image)
    {
        return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
    }

    [Fact]
    public void IconsFollowEnabledAndTitleBoxFontsFitTheirBox()
    {
        string folder = TestFiles.NewFolder();
        Resizer resizer = TestFiles.Resizer("<style/>");
        using (Form form = NewForm(new Form(), "IconForm", 400, 300))
        {
            TGR3ButtonIDC4 icon = Add(form, new TGR3ButtonIDC4(), "icon", 0, 0, 100, 40);
            // The enabled image (20×10 red) and the disabled one (10×10 blue) differ in colour so
            // the centre pixel shows which one is in use.
            icon.ImageButtonSRC = TestFiles.Image(folder, "enabled.png", 20, 10, Color.Red);
            icon.ImageButtonDisableSRC = TestFiles.Image(folder, "disabled.png", 10, 10, Color.Blue);
            TGR3ImageButton missing = Add(form, new TGR3ImageButton(), "missing", 0, 50, 100, 40);
            missing.ImageButtonSRC = System.IO.Path.Combine(folder, "none.png");
            TitleBoxIDC4 box = Add(form, new TitleBoxIDC4(), "box", 0, 100, 200, 40);
            box.Text = "A rather long title for such a small box";
            Ui.Show(form);

            resizer.RefreshEnableIconButton(form);
            // The image is resized to fit the button's client area, keeping its aspect ratio.
            Assert.Equal(Utility.GetSizeIntoContainer(icon.ClientSize, new Size(20, 10)), icon.Image.Size);
            Assert.Equal(Color.Red.ToArgb(), CenterPixel(icon.Image).ToArgb());
            // A source path with no file leaves Image null.
            Assert.Null(missing.Image);

            icon.Enabled = false;
            // Once the button is disabled, this refresh swaps in the disabled image.
            resizer.Refresh_FixCompensativeControl(form);
            Assert.Equal(Color.Blue.ToArgb(), CenterPixel(icon.Image).ToArgb());

            resizer.ResizeTitleBoxIDC4(form);
            Size proposed = box.ClientSize;
            // The fitted font's word-wrapped text fits the client area, while the same font half a
            // unit larger does not.
            Assert.True(Utility.IsSizeContained(proposed, TextRenderer.MeasureText(box.Text, box.Font, proposed, TextFormatFlags.WordBreak)));
            using (Font bigger = new Font(box.Font.FontFamily, box.Font.Size + 0.5f, box.Font.Style))
                Assert.False(Utility.IsSizeContained(proposed, TextRenderer.MeasureText(box.Text, bigger, proposed, TextFormatFlags.WordBreak)));
        }
    }

    [Fact]
    public void ResizingATableScalesItsAbsoluteColumnsByTheNewSize()
    {
        TGR3TableLayoutPanel table = new TGR3TableLayoutPanel { Size = new Size(200, 100) };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

        // The absolute column scales by 100/200: 100 → 50; the percent column keeps 100.
        table.ResizeControl(new Size(100, 100));

        Assert.Equal(50, table.ColumnStyles[0].Width);
        Assert.Equal(100, table.ColumnStyles[1].Width);
    }

    [Fact]
    public void APlainControlGivenALocationIsLaidOut()
    {
        Resizer resizer = TestFiles.Resizer("<style><PlainForm><plain location=\"10;20\"/><after location=\"10;20\"/></PlainForm></style>");
        using (Form form = NewForm(new Form(), "PlainForm", 800, 600))
        {
            Button plain = Add(form, new Button(), "plain", 0, 0, 100, 30);
            TGR3LabelIDC4 after = Add(form, new TGR3LabelIDC4(), "after", 0, 100, 100, 30);
            Ui.Show(form);

            // A plain Button given a location must be laid out without throwing.
            Assert.Null(Record.Exception(() => resizer.ResizeAllComponents(form)));
            Assert.Equal(new Size(128, 38), plain.Size);
            Assert.Equal(new Size(128, 38), after.Size);
            // The place is scaled once, when the attribute is applied.
            Assert.Equal(new Point(13, 26), plain.Location);
            // 10;20 × 1.28 = 12.8;25.6, rounded to 13;26, the same for the plain button and the
            // label.
            Assert.Equal(new Point(13, 26), after.Location);
        }
    }
}
