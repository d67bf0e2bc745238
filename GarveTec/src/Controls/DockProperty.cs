using System.Windows.Forms;

namespace GarveTec.Controls
{
    /// <summary>
    /// One token of a "dock_order_comand": the command letter ("F" brings to front, "B" sends to
    /// back), its order and the control it applies to.
    /// </summary>
    public class DockProperty
    {
        private readonly string dockComand;
        private readonly int order;
        private readonly Control formControl;

        public DockProperty(string dockComand, int order, Control formControl)
        {
            this.dockComand = dockComand;
            this.order = order;
            this.formControl = formControl;
        }

        public string DockComand
        {
            get { return dockComand; }
        }

        public int Order
        {
            get { return order; }
        }

        public Control FormControl
        {
            get { return formControl; }
        }
    }
}
