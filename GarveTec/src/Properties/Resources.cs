using System.Drawing;

namespace GarveTec.Properties
{
    /// <summary>
    /// Images embedded in the assembly. The art of both is missing, so each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap NoPreview
        {
            get { return Load("NoPreview"); }
        }

        internal static Bitmap Chiudi_20_A
        {
            get { return Load("Chiudi_20_A"); }
        }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("GarveTec.Properties." + name + ".png"));
        }
    }
}
