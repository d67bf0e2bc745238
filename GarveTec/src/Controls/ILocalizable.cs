/*
 * Contract for controls taking a language string and a right-to-left layout flag.
 */
namespace GarveTec.Controls
{
    public interface ILocalizable
    {
        void SetRTLStyle(bool rtlLayout);
        void SetLang(string lang);
    }
}
