/*
 * Five modes for changing a control's location, with the same member names as ChangeDimensionType.
 */
namespace GarveTec.Controls
{
    public enum ChangeLocationType
    {
        Isotropic,
        Proportional,
        CompensativeHorizontal,
        CompensativeVertical,
        CompensativeComplete
    }
}
