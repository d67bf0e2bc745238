/*
 * Five modes for changing a control's dimensions: isotropic, proportional, or compensative
 * horizontally, vertically or both.
 */
namespace GarveTec.Controls
{
    public enum ChangeDimensionType
    {
        Isotropic,
        Proportional,
        CompensativeHorizontal,
        CompensativeVertical,
        CompensativeComplete
    }
}
