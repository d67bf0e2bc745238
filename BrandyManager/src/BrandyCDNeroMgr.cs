/*
 * Wraps a native branding library behind the IBrandyMgr interface so callers can read product
 * branding data: install and data directory paths, application and registry identifiers, colours,
 * logo, language and product type. Each public getter allocates a 2048-character buffer or a ref
 * variable, calls one exported function, and treats a non-zero or true return as success. Path
 * getters all route through the private GetBrandPath with one of the selector constants. Failure
 * values differ by method (null, empty string, 0, a fallback colour or an UNKNOWN enum member), so
 * callers must check the one their getter uses. The class holds no fields, so calls need no set
 * order, with freeResources passed straight to the library's FreeResources.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace BrandyManager
{
    /// <summary>
    /// Contract for reading branding data; BrandyCDNeroMgr implements it through native calls, and
    /// each method reports failure by its own return value rather than by throwing.
    /// </summary>
    public interface IBrandyMgr
    {
        byte Get_LogoID();

        string Get_InstallDir_Data();

        string Get_InstallDir_Lang();

        string Get_Application();

        string Get_RegistryKey();

        string Get_InstallDir_Bin();

        string Get_InstallDir_Conf();

        string Get_DataDir_Lang();

        string Get_DataDir_Conf();

        string Get_DataDir_Log();

        string Get_DataDir_Temp();

        string Get_DataDir_Data();

        string Get_CommonConfig();

        string Get_InstallDir_Common_Bin();

        string Get_DataDir_Common();

        string Get_DataDir_Common_Data();

        string Get_DataXml();

        Color Get_BackColor();

        Color Get_ForeColor();

        Image Get_Logo();

        String Get_LogoPath();

        string Get_Lang();

        string Get_FirstLang();

        BRAND_Components GetBrandComponent();

        BRAND_InstallProductType GetInstallProductType();

        bool freeResources();
    }

    /// <summary>
    /// Stateless wrapper: every call goes straight to the native library, so results reflect
    /// whatever the library holds at call time.
    /// </summary>
    public class BrandyCDNeroMgr : IBrandyMgr
    {

        #region DllImports
        /// <summary>
        /// All imports use CharSet.Unicode, so the len arguments count UTF-16 characters, and a
        /// StringBuilder is marshalled as a writable buffer of its capacity.
        /// </summary>
        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetID(ref byte id);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetDescription(System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetRegistryKey(System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        static extern byte GetApplication( System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetLogoEx(System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetClockColor(ref UInt32 clrText, ref UInt32 clrBk);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte FreeResources();

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetInstrumentLangName(string instrument, string lang, System.Text.StringBuilder destination, int lenDestination);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetLang(System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetFirstLang(System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern byte GetBrandPath(int csidl_brand, System.Text.StringBuilder str, int len);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern bool GetComponent(ref byte component);

        [DllImport("brandyexnu-14.0.dll", CharSet = CharSet.Unicode)]
        public static extern bool GetInstallProductType(ref int component);
        #endregion DllImports

        #region const
        /// <summary>
        /// Selector values passed unchanged as the csidl_brand argument of the native GetBrandPath;
        /// only some are used by the getters below.
        /// </summary>
        const int CSIDL_BRAND_INSTALLDIR_BIN = 2;
        const int CSIDL_BRAND_INSTALLDIR_CONF = 3;
        const int CSIDL_BRAND_INSTALLDIR_DATA = 4;
        const int CSIDL_BRAND_INSTALLDIR_LANG = 5;
        const int CSIDL_BRAND_INSTALLDIR_SKININI = 6;
        const int CSIDL_BRAND_INSTALLDIR_SKINIMAGES = 7;
        const int CSIDL_BRAND_INSTALLDIR_COMMON_BIN = 18;
        const int CSIDL_BRAND_COMMONDATADIR = 257;
        const int CSIDL_BRAND_COMMONDATADIR_BIN = 258;
        const int CSIDL_BRAND_COMMONDATADIR_CONF = 259;
        const int CSIDL_BRAND_COMMONDATADIR_DATA = 260;
        const int CSIDL_BRAND_COMMONDATADIR_LOG = 261;
        const int CSIDL_BRAND_COMMONDATADIR_TEMP = 262;
        const int CSIDL_BRAND_COMMONDATADIR_LANG = 263;
        const int CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML = 264;
        const int CSIDL_BRAND_COMMONDATADIR_CONFWIZARDXML = 265;
        const int CSIDL_BRAND_COMMONDATADIR_DATAXML = 266;
        const int CSIDL_BRAND_COMMONDATADIR_REGXML = 267;
        const int CSIDL_BRAND_COMMONDATADIR_COMMON = 273;
        const int CSIDL_BRAND_COMMONDATADIR_COMMON_DATA = 276;
        #endregion const

        #region public
        /// <summary>
        /// Returns 0 both when GetID fails and when it yields 0, so an ID of 0 cannot be told apart
        /// from failure.
        /// </summary>
        public byte Get_LogoID()
        {
            byte id = 0;
            if (BrandyCDNeroMgr.GetID(ref id) != 0)
                return id;
            return 0;
        }


        //Brand file storage path
        //CSIDL_BRAND_INSTALLDIR_DATA
        public string Get_InstallDir_Data()
        {
            // Like every path getter here, returns null when the native call reports failure.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_DATA);
        }

        //Brand language path
        //CSIDL_BRAND_INSTALLDIR_LANG
        public string Get_InstallDir_Lang()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_LANG);
        }

        //Application id of the instanced product
        public string Get_Application()
        {
            // The capacity (2048) is passed as the buffer length so the native side knows how many
            // characters it may write.
            StringBuilder str = new StringBuilder(2048);
            if (BrandyCDNeroMgr.GetApplication(str, str.Capacity) != 0)
                return str.ToString();
            // Returns an empty string on failure, unlike the path getters, which return null.
            return string.Empty;
        }

        //Registry key path of the product
        public string Get_RegistryKey()
        {
            // Same buffer pattern as Get_Application, and also empty string on failure; there is
            // no try block, so a failure to load the DLL propagates to the caller.
            StringBuilder str = new StringBuilder(2048);
            if (BrandyCDNeroMgr.GetRegistryKey(str, str.Capacity) != 0)
                return str.ToString();
            return string.Empty;
        }

        //Brand native start path
        //CSIDL_BRAND_INSTALLDIR_BIN
        public string Get_InstallDir_Bin()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_BIN);
        }

        //CSIDL_BRAND_INSTALLDIR_CONF
        public string Get_InstallDir_Conf()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_CONF);
        }

        //CSIDL_BRAND_COMMONDATADIR_LANG
        public string Get_DataDir_Lang()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LANG);
        }

        public string Get_DataDir_Conf()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_CONF);
        }

        public string Get_DataDir_Log()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LOG);
        }

        public string Get_DataDir_Temp()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_TEMP);
        }

        public string Get_DataDir_Data()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATA);
        }

        public string Get_CommonConfig()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML);
        }

        public string Get_InstallDir_Common_Bin()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_COMMON_BIN);
        }

        public string Get_DataDir_Common()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON);
        }

        public string Get_DataDir_Common_Data()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON_DATA);
        }

        /// <summary>
        /// Uses the DATAXML selector, so the result names a file under the common data directory
        /// rather than a folder.
        /// </summary>
        public string Get_DataXml()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATAXML);
        }

        //Background color
        public Color Get_BackColor()
        {
            // GetClockColor always fills both values, so the text colour is requested and
            // discarded here.
            UInt32 colorBk = 0;
            UInt32 colorTxt = 0;

            try
            {
                if (GetClockColor(ref colorTxt, ref colorBk) != 0)
                {
                    // FromWin32 reads the value as 0x00BBGGRR; for example 0x000000FF becomes pure
                    // red and 0x00FF0000 pure blue.
                    return ColorTranslator.FromWin32((int)colorBk);
                }
                else
                {
                    System.Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    // White is the fallback both on a zero return and on any exception, such as
                    // the DLL or entry point not being found.
                    return Color.White;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return Color.White;
            }
        }

        //Text foreground color
        public Color Get_ForeColor()
        {
            UInt32 colorBk = 0;
            UInt32 colorTxt = 0;

            try
            {
                if (GetClockColor(ref colorTxt, ref colorBk) != 0)
                {
                    // Same call as Get_BackColor but keeps the text value; a caller needing both
                    // colours makes two native calls.
                    return ColorTranslator.FromWin32((int)colorTxt);
                }
                else
                {
                    System.Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    // Black is the fallback, so on failure the defaults give dark text on a white
                    // background.
                    return Color.Black;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return Color.Black;
            }
        }

        //Logo (image)
        public Image Get_Logo()
        {
            StringBuilder szPathLogo = new StringBuilder(2048);
            try
            {
                // The native call only yields a path; the file check below handles a path that is
                // returned but does not exist.
                if (GetLogoEx(szPathLogo, szPathLogo.Capacity) != 0)
                {
                    if (!System.IO.File.Exists(szPathLogo.ToString()))
                        return null;
                    // Image.FromFile keeps the file open until the Image is disposed, so the
                    // caller owns the returned image and should dispose it.
                    Image logo = Image.FromFile(szPathLogo.ToString());
                    return logo;
                }
                else
                {
                    System.Console.WriteLine("GetLogo() return FALSE");
                    // Null covers three cases: native failure, missing file, and any load
                    // exception such as an unreadable image format.
                    return null;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return null;
            }
        }

        //Logo Path
        public String Get_LogoPath()
        {
            // Same lookup as Get_Logo without loading the image, so a valid result is a path to an
            // existing file.
            StringBuilder szPathLogo = new StringBuilder(2048);
            try
            {
                if (GetLogoEx(szPathLogo, szPathLogo.Capacity) != 0)
                {
                    if (!System.IO.File.Exists(szPathLogo.ToString()))
                        return "";
                    return szPathLogo.ToString();
                }
                else
                {
                    System.Console.WriteLine("GetLogo() return FALSE");
                    return "";
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return "";
            }
        }

        //Working language
        public string Get_Lang()
        {
            StringBuilder szPathLang = new StringBuilder(2048);
            try
            {
                // The result is returned only on a non-zero return; otherwise null, so callers
                // must null-check before using the language.
                byte res = BrandyCDNeroMgr.GetLang(szPathLang, szPathLang.Capacity);
                if (res != 0)
                    return szPathLang.ToString();
                else
                {
                    System.Console.WriteLine("GetLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return null;
            }
        }

        public string Get_FirstLang()
        {
            StringBuilder szPathLang = new StringBuilder(2048);
            try
            {
                // Same pattern as Get_Lang against the library's GetFirstLang export, also
                // yielding null on failure or exception.
                byte res = BrandyCDNeroMgr.GetFirstLang(szPathLang, szPathLang.Capacity);
                if (res != 0)
                    return szPathLang.ToString();
                else
                {
                    System.Console.WriteLine("GetFirstLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return null;
            }
        }

        #endregion public

        #region private
        /// <summary>
        /// Shared by every directory and file getter: func is one of the CSIDL_BRAND constants, and
        /// a zero native return yields null rather than an empty string.
        /// </summary>
        private string GetBrandPath(int func)
        {
            StringBuilder str = new StringBuilder(2048);
            // No try block, so DllNotFoundException or EntryPointNotFoundException from this call
            // reaches the caller of the public getter.
            if (BrandyCDNeroMgr.GetBrandPath(func, str, str.Capacity) != 0)
                return str.ToString();
            return null;
        }
        #endregion

        #region public
        public BRAND_Components GetBrandComponent()
        {
            // The native side writes a single byte; the extern returns bool, which is marshalled
            // as a 4-byte Win32 BOOL by default.
            byte component = 0;
            if (BrandyCDNeroMgr.GetComponent(ref component))
                return (BRAND_Components)component;
            return BRAND_Components.BRAND_COMPONENT_UNKNOWN;
        }

        public BRAND_InstallProductType GetInstallProductType()
        {
            int type = 0;
            // The native side writes an int, which is cast to a uint-based enum; values not listed
            // in the enum pass through unchanged.
            if (BrandyCDNeroMgr.GetInstallProductType(ref type))
                return (BRAND_InstallProductType)type;
            return BRAND_InstallProductType.BRAND_INSTALLTYPE_UNKNOWN;
        }

        public bool freeResources()
        {
            // Converts the native byte to bool: any non-zero return means true, 0 means false.
            return (0 == BrandyCDNeroMgr.FreeResources()) ? false : true;
        }
        #endregion
    }

    /// <summary>
    /// Values match the byte written by the native GetComponent; UNKNOWN (0) is also what
    /// GetBrandComponent returns on failure.
    /// </summary>
    public enum BRAND_Components : int
    {
        BRAND_COMPONENT_UNKNOWN = 0,
        BRAND_COMPONENT_COMMON = 1,
        BRAND_COMPONENT_CAR = 2,
        BRAND_COMPONENT_TRUCK = 3,
        BRAND_COMPONENT_BIKE = 4,
        BRAND_COMPONENT_AGRI = 5,
        BRAND_COMPONENT_MARINE = 6
    }

    /// <summary>
    /// Underlying type is uint so UNKNOWN can hold the all-bits-set value; GetInstallProductType
    /// returns it when the native call fails.
    /// </summary>
    public enum BRAND_InstallProductType : uint
    {
        BRAND_INSTALLTYPE_UNKNOWN = 4294967295U,//(DWORD)-1,
        BRAND_INSTALLTYPE_UNIQUE = 4,
        BRAND_INSTALLTYPE_SERVICE = 3,
    }
}
