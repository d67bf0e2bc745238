/*
 * Reads the current user's WallPaper value from the registry key Control Panel\Desktop, opened
 * read-only, and returns it as text.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Win32;

namespace GarveTec.Controls
{
	class DesktopWallpaper
	{
        public static string GetCurrentWallpaper()
        {
            RegistryKey RegKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", false);
            string value = RegKey.GetValue("WallPaper").ToString();
            RegKey.Close();
            return (value);
        }
	}
}
