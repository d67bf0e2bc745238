/*
 * Label text styles numbered from 1 to 4, so the default value 0 matches no member.
 */
namespace GarveTec.Controls
{
    public enum StileTestoLabel
    {
        Normal = 1,
        ToUpper,
        FirstUpper,
        ToLower
    }
}
