/*
 * Checks Utility's size, text and font helpers, parent lookup and centring, and Monitor's size and
 * orientation. The monitor and centring checks expect a 1024×768 landscape screen, and the force
 * files turn the orientation.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using GarveTec;
using Xunit;

public class UtilityMonitorTests
{
    [Fact]
    public void SizesFitScaleAndTurn()
    {
        // Fit by the smaller factor: 400×100 into 800×600 gives min(2, 6) = 2, so 800×200; 100×400
        // gives min(8, 1.5) = 1.5, so 150×600.
        Assert.Equal(new Size(800, 200), Utility.GetSizeIntoContainer(new Size(800, 600), new Size(400, 100)));
        Assert.Equal(new Size(150, 600), Utility.GetSizeIntoContainer(new Size(800, 600), new Size(100, 400)));
        Assert.Equal(new Size(1024, 768), Utility.GetLandscapeSize(new Size(768, 1024)));
        Assert.Equal(new Size(768, 1024), Utility.GetPortraitSize(new Size(1024, 768)));
        // 1024/800 = 1.28 and 1000/600 ≈ 1.667; the minimum is 1.28.
        Assert.Equal(1.28f, Utility.GetMinRapp(new Size(1024, 1000), Utility.Size_800_600), 3);
        // 10 × 1.25 = 12.5 comes out as 12, and 20 × 1.3 = 26.
        Assert.Equal(new Size(12, 26), Utility.GetSized(new Size(10, 20), 1.25f, 1.3f));
        Assert.Equal(new Point(12, 26), Utility.GetMoved(new Point(10, 20), 1.25f, 1.3f));
        Assert.True(Utility.IsSizeContained(new Size(10, 10), new Size(10, 9)));
        // Contained means neither side is larger; 11 > 10 fails.
        Assert.False(Utility.IsSizeContained(new Size(10, 10), new Size(11, 9)));
    }

    [Fact]
    public void ValuesAreReadFromText()
    {
        // "*" keeps the container's width; text that is not a number gives the whole container
        // size back.
        Assert.Equal(new Size(800, 300), Utility.StringToSize(new Size(800, 600), "*;300"));
        Assert.Equal(new Size(800, 600), Utility.StringToSize(new Size(800, 600), "x;300"));
        Assert.Equal(new Size(10, 20), Utility.GetSizeFromString("10*20"));
        // Three parts are not a size, so the result is Size.Empty.
        Assert.Equal(Size.Empty, Utility.GetSizeFromString("10*20*30"));
        Assert.Equal("10*20", Utility.GetStringFromSize(new Size(10, 20)));
        Assert.Equal(new Point(3, -4), Utility.StringToLocation("3;-4"));
        Assert.Equal(Color.FromArgb(1, 2, 3), Utility.StringToColor("1;2;3"));
        Assert.Equal(0, Utility.StringToInt("x"));
        Assert.Equal(7, Utility.StringToMarginSize("7"));
    }

    [Fact]
    public void FontSizesReadTheDotOrTheCommaOnAnyMachine()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Under this culture both the dot and the comma must read as the decimal separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-GB");
            Assert.Equal(9.5f, Utility.StringToFontSize("9.5"));
            Assert.Equal(9.5f, Utility.StringToFontSize("9,5"));
        }
        finally
        {
            // Restored in finally so later tests run under the thread's own culture.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void FontsFitATextBoxHeight()
    {
        // A 30-unit font is shrunk to a pixel-unit font that fits a 27-pixel box.
        using (Font font = Utility.GetFontForTextBoxHeight(27, new Font(FontFamily.GenericSansSerif, 30f)))
        {
            Assert.Equal(GraphicsUnit.Pixel, font.Unit);
            Assert.InRange(font.Size, 10f, 20f);
        }
    }

    [Fact]
    public void ParentsArePlacedAndFoundByExactType()
    {
        Panel outer = new Panel();
        FlowLayoutPanel inner = new FlowLayoutPanel();
        Button button = new Button();
        outer.Controls.Add(inner);
        inner.Controls.Add(button);

        // FlowLayoutPanel derives from Panel, yet the lookup returns outer: only an exact type
        // matches.
        Assert.Same(outer, Utility.FindControlParent(button, typeof(Panel)));
        Assert.True(Utility.FindControlParentExists(button, typeof(FlowLayoutPanel)));
        Assert.False(Utility.FindControlParentExists(button, typeof(Button)));
        // Centred on 1024×768: (1024 − 200)/2 = 412 and (768 − 100)/2 = 334.
        Assert.Equal(new Point(412, 334), Utility.GetFormPositionCenteredInMonitor(new Size(200, 100)));
    }

    [Fact]
    public void TheMonitorGivesItsSizeFullScreenAndOrientation()
    {
        Assert.Equal(new Size(1024, 768), Monitor.GetMonitorSize());
        // Full screen only at the monitor's own size.
        Assert.True(Monitor.IsFullScreenMode(new SizeF(1024, 768)));
        Assert.False(Monitor.IsFullScreenMode(new SizeF(800, 600)));
        Assert.True(Monitor.IsScreenLandscape());
        Assert.False(Monitor.IsScreenPortrait());

        using (new TestFiles.ForcePortrait())
        {
            Assert.True(Monitor.IsScreenPortrait());
            Assert.False(Monitor.IsScreenLandscape());

            string landscape = Path.Combine(Environment.CurrentDirectory, "garvetec_force_landscape.tmp");
            // With both force files present, landscape wins.
            File.WriteAllText(landscape, "");
            try
            {
                Assert.False(Monitor.IsScreenPortrait());
                Assert.True(Monitor.IsScreenLandscape());
            }
            finally
            {
                File.Delete(landscape);
            }
        }
    }
}
