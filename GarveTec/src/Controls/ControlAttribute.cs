namespace GarveTec.Controls
{
    /// <summary>
    /// An attribute set on a control through the style file. The controls only keep the list they
    /// are given.
    /// </summary>
    public class ControlAttribute
    {
    }
}
