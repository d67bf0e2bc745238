using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Button showing the image file of its state, fitted into the button: the enabled or the
    /// disabled one. An empty path or a missing file shows no image.
    /// </summary>
    public class TGR3ImageButton : Button
    {
        private string imageButtonSRC = "";
        private string imageButtonDisableSRC = "";

        public string ImageButtonSRC
        {
            get { return imageButtonSRC; }
            set { imageButtonSRC = value; }
        }

        public string ImageButtonDisableSRC
        {
            get { return imageButtonDisableSRC; }
            set { imageButtonDisableSRC = value; }
        }

        public void RefreshEnableIcon()
        {
            ShowIcon(this.Enabled ? ImageButtonSRC : ImageButtonDisableSRC);
        }

        protected void ShowIcon(string image_path)
        {
            Image old_image = this.Image;
            this.Image = null;
            if (!string.IsNullOrEmpty(image_path) && File.Exists(image_path))
            {
                using (Image source = Image.FromFile(image_path))
                {
                    this.Image = new Bitmap(source, Utility.GetSizeIntoContainer(this.ClientSize, source.Size));
                }
            }
            if (old_image != null)
                old_image.Dispose();
        }
    }
}
