using System.Windows.Forms;

namespace GarveTec.Controls
{
    // Controls that the Resizer styles by their type (the "Controls" section of the style file).
    public class TGR3RadioButton : RadioButton { }

    public class TGR3TextBox : TextBox { }

    public class TGR3MaskedTextBox : MaskedTextBox { }

    public class TGR3RichTextBox : RichTextBox { }

    public class TGR3DateTimePicker : DateTimePicker { }

    public class VehicleTypeBox : ComboBox { }

    public class TGR3ProgressBar : ProgressBar { }

    public class TGR3DataGridView : DataGridView { }
}
