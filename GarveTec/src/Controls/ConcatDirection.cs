/*
 * Two directions for concatenation: Vertical and Horizontal.
 */
namespace GarveTec.Controls
{
    public enum ConcatDirection
    {
        Vertical,
        Horizontal

    }
}
