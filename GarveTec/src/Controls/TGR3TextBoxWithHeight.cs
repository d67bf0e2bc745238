using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Text box whose height is not fixed by its font, with normal, focus and disabled colours
    /// applied as TGR3CheckBox applies them.
    /// </summary>
    public class TGR3TextBoxWithHeight : TextBox
    {
        private Color focusBackColor = Color.White;
        private Color focusForeColor = Color.Black;
        private Color disabledBackColor = Color.White;
        private Color disabledForeColor = Color.Black;
        private Color normalBackColor = Color.White;
        private Color normalForeColor = Color.Black;

        public TGR3TextBoxWithHeight()
        {
            // Mono gives a single-line box its font's height whatever AutoSize says, so the text
            // stands on the one line of a multiline box.
            this.AutoSize = false;
            this.Multiline = true;
            this.WordWrap = false;
        }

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

        // Metodo deprecato
        [System.Obsolete("Use FocusBackColor.")]
        public Color FocusColor
        {
            get { return FocusBackColor; }
            set { FocusBackColor = value; }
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
    }
}
