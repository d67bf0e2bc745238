/*
 * Static helpers for Windows Forms layout. They fit sizes into a container while keeping the
 * aspect ratio, compute per-axis scale ratios and apply them to sizes and points, and parse sizes,
 * points, colours and numbers from text. They also size a font to a text box height, centre a form
 * on the monitor and search a control's parents by exact type. The methods share no state;
 * GetMinRapp builds on Get_Rapp_W and Get_Rapp_H, and GetSized and GetMoved round through
 * TGR3_GetIntRound.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GarveTec
{
    public class Utility
    {

        /// <summary>
        /// Scales the object to the largest size that fits the container with its width/height
        /// ratio kept, growing it as well as shrinking it. For example, a 400x200 object in an
        /// 800x600 container gives ratios 2 and 3, so width is the limit and the result is 800x400;
        /// a 200x400 object gives 4 and 1.5, so height limits and the result is 300x600.
        /// </summary>
        public static Size GetSizeIntoContainer(Size ContainerSize, Size ObjectSize)
        {
            float container_rapp_w = (float)ContainerSize.Width / ObjectSize.Width;
            float container_rapp_h = (float)ContainerSize.Height / ObjectSize.Height;
            float object_rapp_wh = (float)ObjectSize.Width / ObjectSize.Height;

            int w = 0;
            int h = 0;
            // The smaller container/object ratio marks the limiting axis: when the width ratio is
            // at least the height ratio, height is filled and width follows from the aspect ratio.
            if (container_rapp_w >= container_rapp_h)
            {
                h = ContainerSize.Height;
                // The cast truncates, so the derived side may be up to one pixel short of the
                // exact value.
                w = (int)(h * object_rapp_wh);
            }
            else
            {
                w = ContainerSize.Width;
                h = (int)(w / object_rapp_wh);
            }

            return new Size(w, h);
        }

        static public Size GetLandscapeSize(Size size)
        {
            // A square size fails this test and comes back swapped, which leaves its values
            // unchanged.
            if (size.Width > size.Height)
            {
                return size;
            }
            else
            {
                return new Size(size.Height, size.Width);
            }
        }

        static public Size GetPortraitSize(Size size)
        {
            if (size.Width < size.Height)
            {
                return size;
            }
            else
            {
                return new Size(size.Height, size.Width);
            }
        }


        static public Size Size_800_600 { get { return new Size(800, 600); } }

        /// <summary>
        /// Returns size1's width divided by size2's width. A zero divisor yields 0 instead of an
        /// infinite ratio.
        /// </summary>
        public static float Get_Rapp_W(Size size1, Size size2)
        {
            if (size2.Width != 0)
            {
                float rapp = (float)size1.Width / size2.Width;
                return rapp;
            }
            else
            {
                return 0;
            }
        }

        public static float Get_Rapp_H(Size size1, Size size2)
        {
            if (size2.Height != 0)
            {
                float rapp = (float)size1.Height / size2.Height;
                return rapp;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The smaller of the two ratios is the uniform factor that scales size2 to fit inside
        /// size1. For example, size1 800x600 and size2 1600x900 give 0.5 and 0.667, so 0.5. A zero
        /// dimension in size2 makes its ratio 0, and that 0 then wins.
        /// </summary>
        public static float GetMinRapp(Size size1, Size size2)
        {
            return GetMinRapp(Get_Rapp_W(size1, size2), Get_Rapp_H(size1, size2));
        }

        public static float GetMinRapp(float rapp1, float rapp2)
        {
            return Math.Min(rapp1, rapp2);
        }

        /// <summary>
        /// Scales each axis by its own factor and rounds to the nearest integer, so the aspect
        /// ratio changes whenever the two factors differ.
        /// </summary>
        public static Size GetSized(Size size, float f_W, float f_H)
        {
            return new System.Drawing.Size(
                (TGR3_GetIntRound(size.Width * f_W)),
                (TGR3_GetIntRound(size.Height * f_H))
                );
        }

        public static Point GetMoved(Point point, float f_W, float f_H)
        {
            return new System.Drawing.Point(
                (TGR3_GetIntRound(point.X * f_W)),
                (TGR3_GetIntRound(point.Y * f_H))
                );
        }


        public static bool IsSizeContained(Size ContainerSize, Size ObjectSize)
        {
            return ObjectSize.Width <= ContainerSize.Width && ObjectSize.Height <= ContainerSize.Height;
        }


        public static Size GetSizeFromString(string size_txt)
        {
            return GetSizeFromString(size_txt, '*');
        }

        /// <summary>
        /// Reads "800*600" as 800x600. Any other number of parts, or a part that is not an integer,
        /// yields 0x0, so "800*600*1" and "800x600" both give an empty size.
        /// </summary>
        public static Size GetSizeFromString(string size_txt, char div)
        {
            string[] t = size_txt.Split(div);
            int w = 0, h = 0;
            if (t.Length == 2 &&
                int.TryParse(t[0], out w) &&
                int.TryParse(t[1], out h)
                )
            {
                return new Size(w, h);
            }
            else
            {
                return new Size(0, 0);
            }
        }

        public static string GetStringFromSize(Size size)
        {
            return GetStringFromSize(size, '*');
        }


        public static string GetStringFromSize(Size size, char div)
        {
            return string.Format("{0}{1}{2}", size.Width, div, size.Height);
        }


        /// <summary>
        /// Copies the controls into a new list, so adding or removing controls in the collection
        /// afterwards leaves the returned list as it was.
        /// </summary>
        public static List<Control> GetListControls(Control.ControlCollection control_collection)
        {
            List<Control> L = new List<Control>();
            foreach (Control C in control_collection)
            {
                L.Add(C);
            }

            return L;
        }


        /// <summary>
        /// Reads "10;20" as the point (10,20) and ignores any parts after the second. Fewer than
        /// two parts or a non-numeric part makes this throw instead of returning a default.
        /// </summary>
        public static Point StringToLocation(string p)
        {
            string separateur = ";";
            string[] info = p.Split(separateur.ToCharArray());
            Point result = new Point(Convert.ToInt32(info[0]), Convert.ToInt32(info[1]));
            return result;
        }

        /// <summary>
        /// Failure also returns 0, so an invalid string cannot be told apart from "0".
        /// </summary>
        public static int StringToInt(string p)
        {
            int val = 0;
            if (int.TryParse(p, out val))
            {
                return val;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// A "*" part keeps the matching dimension of oldsize. With oldsize 800x600, "1024;*" gives
        /// 1024x600. Missing, empty or unparsable parts return oldsize unchanged, and parts after
        /// the second are ignored.
        /// </summary>
        public static Size StringToSize(Size oldsize, string p)
        {
            string[] t = p.Split(';');

            int w = 0;
            int h = 0;

            if (t.Length < 2 || t[0] == string.Empty || t[1] == string.Empty)
            {
                return oldsize;
            }
            else
            {
                if (t[0] == "*")
                {
                    w = oldsize.Width;

                }
                else
                {
                    if (!int.TryParse(t[0], out w))
                    {
                        return oldsize;
                    }
                }


                if (t[1] == "*")
                {
                    h = oldsize.Height;

                }
                else
                {
                    if (!int.TryParse(t[1], out h))
                    {
                        return oldsize;
                    }
                }
            }

            Size size = new Size(w, h);
            return size;
        }


        public static float StringToFontSize(string p)
        {
            // The dot is swapped for a comma, which is the decimal separator of the culture it is
            // parsed with, so "9.5" and "9,5" both read as 9.5 on any machine.
            return (float)Convert.ToDouble(p.Replace(".", ","), System.Globalization.CultureInfo.GetCultureInfo("it-IT"));
        }

        /// <summary>
        /// Unlike StringToInt, this throws on text that is not an integer.
        /// </summary>
        public static int StringToMarginSize(string p)
        {
            return int.Parse(p);
        }

        /// <summary>
        /// Reads "255;0;0" as an opaque red. FromArgb with three components sets alpha to 255 and
        /// throws if any value is outside 0–255.
        /// </summary>
        public static Color StringToColor(string p)
        {
            string separateur = ";";
            string[] info = p.Split(separateur.ToCharArray());
            System.Drawing.Color result = System.Drawing.Color.FromArgb(
                Convert.ToInt32(info[0]),
                Convert.ToInt32(info[1]),
                Convert.ToInt32(info[2]));

            return result;
        }

        /// <summary>
        /// Math.Round defaults to rounding halves to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int TGR3_GetIntRound(float f)
        {
            return (int)Math.Round(f);
        }

        /// <summary>
        /// Renvoi une font adapté pour l'affichage d'un TextBox de hauteur TextBoxHeight, ayant OriginalFont comme police.
        /// </summary>
        public static Font GetFontForTextBoxHeight(int TextBoxHeight, Font OriginalFont)
        {
            float TextBoxHeightf = TextBoxHeight;
            // Rebuilds the font in pixel units so the new size below is a pixel height that
            // matches TextBoxHeight.
            Font ResultFont = new Font(OriginalFont.FontFamily, OriginalFont.Size, OriginalFont.Style, GraphicsUnit.Pixel);
            // The floor of 8 keeps the height left after the 7-pixel allowance positive.
            if (TextBoxHeightf < 8) TextBoxHeightf = 8;
            float fAscent = ResultFont.FontFamily.GetEmHeight(ResultFont.Style);
            float fLineSpacing = ResultFont.FontFamily.GetLineSpacing(ResultFont.Style);
            // Scales the usable height by em height over line spacing. For example, a height of 27
            // with an em height of 2048 and a line spacing of 2560 gives 20 * 0.8 = 16 pixels.
            float fNewSize = ((TextBoxHeightf - 7) * fAscent) / fLineSpacing;
            Font PixelFont = ResultFont;
            ResultFont = new Font(PixelFont.FontFamily, fNewSize, PixelFont.Style, GraphicsUnit.Pixel);
            // Only the intermediate pixel font is disposed here; OriginalFont is left to its
            // owner, and the caller owns the returned font.
            PixelFont.Dispose();
            return ResultFont;
        }

        private static Point GetCenterMonitor()
        {
            Size monitor = Monitor.GetMonitorSize();
            return new Point(monitor.Width / 2, monitor.Height / 2);
        }

        /// <summary>
        /// Subtracts half the form size from the monitor centre, using integer division. For
        /// example, a 1920x1080 monitor and an 800x600 form give (560,240).
        /// </summary>
        public static Point GetFormPositionCenteredInMonitor(Size form_size)
        {
            Point CenterMonitor = GetCenterMonitor();
            return new Point(
                CenterMonitor.X - (form_size.Width / 2),
                CenterMonitor.Y - (form_size.Height / 2)
                );
        }


        /// <summary>
        /// Walks up the Parent chain, starting from the control's parent, so the control itself is
        /// never tested. GetType() must equal type exactly, so a subclass of type does not match.
        /// </summary>
        public static bool FindControlParentExists(Control control, Type type)
        {
            Control parent_control = control;
            while ((parent_control = parent_control.Parent) != null)
            {
                if (parent_control.GetType() == type)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same walk as FindControlParentExists but returns the nearest matching parent,
        /// or null when none matches.
        /// </summary>
        public static Control FindControlParent(Control control, Type type)
        {
            Control parent_control = control;
            while ((parent_control = parent_control.Parent) != null)
            {
                if (parent_control.GetType() == type)
                {
                    return parent_control;
                }
            }

            return null;
        }

    }
}
