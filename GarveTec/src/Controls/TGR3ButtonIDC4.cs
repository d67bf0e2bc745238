using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Image button with normal and focused colours, a painted border and the place it takes in a
    /// group of buttons sharing its ConcatLabel (laid out by Resizer.ReorderButtonConcat).
    /// </summary>
    public class TGR3ButtonIDC4 : TGR3ImageButton
    {
        private string imageButtonOverSRC = "";
        private Color bk_color = Color.White;
        private Color fore_color = Color.Black;
        private Color bk_color_select = Color.White;
        private Color fore_color_select = Color.Black;
        private bool keepForecolor = false;
        private Color borderColor = Color.White;
        private TipoBordo borderStyle = TipoBordo.None;
        private string concatLabel = "";
        private int concatOrder = 0;
        private int concatNum = 0;
        private ConcatDirection concatDirection = ConcatDirection.Vertical;

        public TGR3ButtonIDC4()
        {
            this.UseVisualStyleBackColor = false;
            RefreshColor(false);
        }

        // Shown while the pointer is on the button.
        public string ImageButtonOverSRC
        {
            get { return imageButtonOverSRC; }
            set { imageButtonOverSRC = value; }
        }

        public Color BK_COLOR
        {
            get { return bk_color; }
            set { bk_color = value; RefreshColor(this.Focused); }
        }

        public Color FORE_COLOR
        {
            get { return fore_color; }
            set { fore_color = value; RefreshColor(this.Focused); }
        }

        // Colours while the button has the focus.
        public Color BK_COLOR_SELECT
        {
            get { return bk_color_select; }
            set { bk_color_select = value; }
        }

        public Color FORE_COLOR_SELECT
        {
            get { return fore_color_select; }
            set { fore_color_select = value; }
        }

        // When true the fore colour stays FORE_COLOR with the focus too.
        public bool KeepForecolor
        {
            get { return keepForecolor; }
            set { keepForecolor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public TipoBordo BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public string ConcatLabel
        {
            get { return concatLabel; }
            set { concatLabel = value; }
        }

        public int ConcatOrder
        {
            get { return concatOrder; }
            set { concatOrder = value; }
        }

        public int ConcatNum
        {
            get { return concatNum; }
            set { concatNum = value; }
        }

        public ConcatDirection ConcatDirection
        {
            get { return concatDirection; }
            set { concatDirection = value; }
        }

        private void RefreshColor(bool selected)
        {
            this.BackColor = selected ? BK_COLOR_SELECT : BK_COLOR;
            this.ForeColor = selected && !KeepForecolor ? FORE_COLOR_SELECT : FORE_COLOR;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            RefreshColor(true);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            RefreshColor(false);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.Enabled)
                ShowIcon(ImageButtonOverSRC);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            RefreshEnableIcon();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TGR3Panel.PaintBorder(e.Graphics, this.Size, this.BorderStyle, this.BorderColor);
        }
    }
}
