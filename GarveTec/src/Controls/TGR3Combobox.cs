using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Combo box with the colour states of TGR3TextBoxWithHeight. With an owner-draw DrawMode it
    /// draws its items itself, the selected one in the focus colours.
    /// </summary>
    public class TGR3Combobox : ComboBox
    {
        private Color focusBackColor = Color.White;
        private Color focusForeColor = Color.Black;
        private Color disabledBackColor = Color.White;
        private Color disabledForeColor = Color.Black;
        private Color normalBackColor = Color.White;
        private Color normalForeColor = Color.Black;

        public Color FocusBackColor
        {
            get { return focusBackColor; }
            set { focusBackColor = value; }
        }

        public Color FocusForeColor
        {
            get { return focusForeColor; }
            set { focusForeColor = value; }
        }

        public Color DisabledBackColor
        {
            get { return disabledBackColor; }
            set { disabledBackColor = value; }
        }

        public Color DisabledForeColor
        {
            get { return disabledForeColor; }
            set { disabledForeColor = value; }
        }

        public Color NormalBackColor
        {
            get { return normalBackColor; }
            set { normalBackColor = value; }
        }

        public Color NormalForeColor
        {
            get { return normalForeColor; }
            set { normalForeColor = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.BackColor = FocusBackColor;
            this.ForeColor = FocusForeColor;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            RefreshColor();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshColor();
        }

        // Normal or disabled colours, by Enabled.
        private void RefreshColor()
        {
            this.BackColor = this.Enabled ? NormalBackColor : DisabledBackColor;
            this.ForeColor = this.Enabled ? NormalForeColor : DisabledForeColor;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0)
                return;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? FocusBackColor : this.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), this.Font, e.Bounds, selected ? FocusForeColor : this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
