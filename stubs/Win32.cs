// Stand-in for the window system's messaging calls (user32) and the on-screen keyboard's state,
// which don't exist under Mono. It does the window system's part with Windows Forms' public API:
// a caption press sent to a window moves it with the pointer until the left button is up, and
// GetMessage waits for the next pointer event while the forms' other events go on.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WindowMessagingHandler
{
    public static class Win32
    {
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int HTCAPTION = 2;

        public enum HitTest
        {
            Caption = HTCAPTION
        }

        // Both shown names stand for the shown, docked keyboard.
        public enum AX4KeyboardStatus
        {
            Hidden,
            Visible,
            visible_mode_not_undocked = Visible
        }

        private static IntPtr capture = IntPtr.Zero;
        private static Point lastPointer;

        public static AX4KeyboardStatus AX4_KeyboardIsVisible(bool isAxone4)
        {
            return AX4Keyboard.GetKeyboardSize().IsEmpty ? AX4KeyboardStatus.Hidden : AX4KeyboardStatus.Visible;
        }

        public static IntPtr SetCapture(IntPtr hWnd)
        {
            IntPtr previous = capture;
            capture = hWnd;
            lastPointer = Cursor.Position;
            return previous;
        }

        public static bool ReleaseCapture()
        {
            capture = IntPtr.Zero;
            return true;
        }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            return SendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam).ToInt32();
        }

        // Only the caption press is handled: the window follows the pointer until the left button is up.
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Control window = Control.FromHandle(hWnd);
            if (window == null || msg != WM_NCLBUTTONDOWN || wParam.ToInt32() != HTCAPTION)
                return IntPtr.Zero;
            Point start = Cursor.Position;
            Point origin = window.Location;
            while ((Control.MouseButtons & MouseButtons.Left) != 0)
            {
                Application.DoEvents();
                Thread.Sleep(10);
                Point now = Cursor.Position;
                window.Location = new Point(origin.X + now.X - start.X, origin.Y + now.Y - start.Y);
            }
            return IntPtr.Zero;
        }

        // Returns WM_MOUSEMOVE (lParam: the pointer in client coordinates of the capturing window),
        // WM_LBUTTONUP or WM_RBUTTONDOWN, whichever comes first.
        public static bool GetMessage(out Message msg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
        {
            int kind = 0;
            while (kind == 0)
            {
                Application.DoEvents();
                MouseButtons buttons = Control.MouseButtons;
                if (Cursor.Position != lastPointer)
                    kind = WM_MOUSEMOVE;
                else if ((buttons & MouseButtons.Left) == 0)
                    kind = WM_LBUTTONUP;
                else if ((buttons & MouseButtons.Right) != 0)
                    kind = WM_RBUTTONDOWN;
                else
                    Thread.Sleep(10);
            }
            lastPointer = Cursor.Position;
            Control window = Control.FromHandle(capture);
            Point client = window != null ? window.PointToClient(lastPointer) : lastPointer;
            msg = Message.Create(capture, kind, IntPtr.Zero, (IntPtr)((client.Y << 16) | (client.X & 0xFFFF)));
            return true;
        }

        // GetMessage already lets the forms handle their other events; this runs any still pending.
        public static IntPtr DispatchMessage(ref Message msg)
        {
            Application.DoEvents();
            return IntPtr.Zero;
        }

        public static int HiWord(int number)
        {
            return (short)(number >> 16);
        }
    }

    // Stand-in for the on-screen keyboard: shown, with that size, when the environment variable
    // AX4_KEYBOARD_SIZE gives one as WIDTHxHEIGHT (e.g. 800x300); hidden (Size.Empty) otherwise.
    public static class AX4Keyboard
    {
        public static Size GetKeyboardSize()
        {
            string[] parts = (Environment.GetEnvironmentVariable("AX4_KEYBOARD_SIZE") ?? "").Split('x');
            int width, height;
            if (parts.Length == 2 && int.TryParse(parts[0], out width) && int.TryParse(parts[1], out height))
                return new Size(width, height);
            return Size.Empty;
        }
    }
}
