/*
 * Grid column kinds: text box, image or check box.
 */
namespace GarveTec.Controls
{
    public enum TGR3DataGridViewColumnType
    {
        TextBoxColumn,
        Image,
        CheckBox
    }
}
