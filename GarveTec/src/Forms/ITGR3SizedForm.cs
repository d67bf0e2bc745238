using System.Windows.Forms;

namespace GarveTec.Forms
{
    /// <summary>
    /// Interface Form resize managment
    /// </summary>
    public interface ITGR3SizedForm
    {
        /// <summary>
        /// set the form size
        /// </summary>
        /// 
        void SetFormSize();

        /// <summary>
        /// form resize
        /// </summary>
        /// 
        void ResizeForm ();
        /// <summary>
        /// Places the container dialog at its start position, separately from resizing it.
        /// </summary>
        void MoveToStartPositionFormContainerDialog();
    }
}
