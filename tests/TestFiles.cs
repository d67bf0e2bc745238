using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GarveTec;
using LogTracerPack;

// Files that the tests write: a fresh folder for each test, images, and the style and layout
// files of a Resizer.
static class TestFiles
{
    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "garvetec-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Image(string folder, string name, int width, int height, Color color)
    {
        string file = Path.Combine(folder, name);
        using (Bitmap bitmap = new Bitmap(width, height))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
                graphics.Clear(color);
            bitmap.Save(file, ImageFormat.Png);
        }
        return file;
    }

    // A Resizer reading the given style, landscape and portrait files from a new folder, which is
    // also its images folder.
    public static Resizer Resizer(string style, string landscape, string portrait, int width = 1024, int height = 768, LogTracer logTracer = null, bool rtlLayout = false)
    {
        string folder = NewFolder();
        File.WriteAllText(Path.Combine(folder, "style.xml"), style);
        File.WriteAllText(Path.Combine(folder, "landscape.xml"), landscape);
        File.WriteAllText(Path.Combine(folder, "portrait.xml"), portrait);
        Image(folder, "red.png", 20, 10, Color.Red);
        return new Resizer(Path.Combine(folder, "style.xml"), width, height,
            Path.Combine(folder, "landscape.xml"), Path.Combine(folder, "landscape.xml"),
            Path.Combine(folder, "portrait.xml"), Path.Combine(folder, "portrait.xml"),
            folder, logTracer, rtlLayout, "it-IT");
    }

    public static Resizer Resizer(string style, int width = 1024, int height = 768)
    {
        return Resizer(style, "<layout/>", "<layout/>", width, height);
    }

    // Makes the screen count as portrait (Monitor's force file) until disposed.
    public sealed class ForcePortrait : IDisposable
    {
        private readonly string file = Path.Combine(Environment.CurrentDirectory, "garvetec_force_portrait.tmp");

        public ForcePortrait()
        {
            File.WriteAllText(file, "");
        }

        public void Dispose()
        {
            File.Delete(file);
        }
    }
}
