using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// Container of thumbnail tiles. The controls inside it let hit tests through to it (see their
    /// WndProc), so it gets the pointer during drag and drop.
    /// </summary>
    public class ThumbsViewer : FlowLayoutPanel
    {
    }
}
