using System.Drawing;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Title label whose font is fitted to its box by ResizeFontSize.
    /// </summary>
    public class TitleBoxIDC4 : Label
    {
        /// <summary>
        /// Gives the label the largest font, in half points, with which its whole text fits its
        /// box (wrapped at words).
        /// </summary>
        public void ResizeFontSize()
        {
            // A font's size in points is below its height in pixels, so the box height bounds it.
            float size = this.ClientSize.Height;
            Font font = new Font(this.Font.FontFamily, size, this.Font.Style);
            while (size > 1 && !Utility.IsSizeContained(this.ClientSize, TextRenderer.MeasureText(this.Text, font, this.ClientSize, TextFormatFlags.WordBreak)))
            {
                font.Dispose();
                size -= 0.5f;
                font = new Font(this.Font.FontFamily, size, this.Font.Style);
            }
            this.Font = font;
        }
    }
}
