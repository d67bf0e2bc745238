/*
 * Drives real forms for screen tests: Show puts a form on screen and pumps messages so it is laid
 * out, and Pump runs the message loop for a set time. Xdotool runs the pointer tool and keeps
 * pumping while it runs and for 300 ms afterwards, so the forms receive its events. Drag and Click
 * build tool command lines from screen points, such as Center gives.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

// Shows forms under Xvfb and moves the real pointer with xdotool while the forms' events go on.
static class Ui
{
    public static T Show<T>(T form) where T : Form
    {
        // Manual keeps the form at the Location its caller set.
        form.StartPosition = FormStartPosition.Manual;
        form.FormBorderStyle = FormBorderStyle.None;
        form.Show();
        Pump(300);
        return form;
    }

    public static void Pump(int milliseconds)
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        while (stopwatch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void Xdotool(string arguments)
    {
        using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
        {
            // Pumping rather than blocking lets the forms handle the pointer events while the tool
            // is still running.
            while (!xdotool.HasExited)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
        Pump(300);
    }

    public static void Drag(Point from, Point to)
    {
        // The drag passes through the midpoint with 0.3 s pauses, so the form sees moves between
        // press and release.
        Xdotool(string.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {3} sleep 0.3 mousemove {4} {5} sleep 0.3 mouseup 1",
            from.X, from.Y, (from.X + to.X) / 2, (from.Y + to.Y) / 2, to.X, to.Y));
    }

    public static void Click(Point at)
    {
        Xdotool(string.Format("mousemove {0} {1} click 1", at.X, at.Y));
    }

    public static Point Center(Control control)
    {
        return control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
    }

    // The colour shown on the screen at a point.
    public static Color PixelAt(Point point)
    {
        using (Bitmap bitmap = new Bitmap(1, 1))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
                graphics.CopyFromScreen(point, Point.Empty, new Size(1, 1));
            return bitmap.GetPixel(0, 0);
        }
    }
}
