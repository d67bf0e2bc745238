/*
 * Which sides of a control get a border: none, one side, pairs, or all.
 */
namespace GarveTec.Controls
{
    // type of borders managment functions
    public enum TipoBordo
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Top_Bottom,
        Left_Right,
        Bottom_Right,
        Bottom_Left,
        All
    }
}
