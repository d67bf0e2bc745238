/*
 * Sort order with explicit values: Ascending 0 and Descending 1.
 */
namespace GarveTec.Controls
{
    public enum OrderDirection
    {
        Ascending   = 0,
        Descending  = 1,
    }
}
