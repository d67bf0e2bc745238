using System.Windows.Forms;

namespace GarveTec.Forms
{
    // The kinds of form that the Resizer lays out each in its own way (and by its style section).
    public interface ITGR3FormContainer { }

    public interface ITGR3FormChild { }

    public interface ITGR3FormDialog { }

    public interface ITGR3FormDialogProportional { }

    /// <summary>
    /// Base of the project's forms; the Resizer leaves its font alone.
    /// </summary>
    public class TGR3FormBase : Form { }
}
