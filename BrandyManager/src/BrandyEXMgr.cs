/*
 * Wraps a native branding library behind two IBrandyMgr classes that differ only in which DLL
 * their P/Invoke declarations load. Each public getter calls one exported function and turns its
 * result into a managed value. Text results go through a 2048-character StringBuilder whose
 * Capacity is passed as the buffer length. A nonzero byte, or a true bool, from the native side
 * counts as success. Directory and file lookups all funnel into the private GetBrandPath(int) with
 * one selector constant, and on failure each getter falls back to null, an empty string, White or
 * Black, or an UNKNOWN enum value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace BrandyManager
{
    /// <summary>
    /// C4
    /// </summary>
    public class BrandyIDC4Mgr : IBrandyMgr
    {
        #region 定数定义
        /// <summary>
        /// Selectors handed to the native GetBrandPath by the private GetBrandPath(int). The 0x00xx
        /// values here feed the Get_InstallDir_* getters.
        /// </summary>
        private const int CSIDL_BRAND_INSTALLDIR_BIN = 0x0002;		// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_CONF = 0x0003;	// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_DATA = 0x0004;	// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_LANG = 0x0005;	// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_SKININI = 0x0006;	// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_SKINIMAGES = 0x0007;	// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_COMMON_BIN = 0x0012;  // UAgent.EXE同级目录

        // Windows 目录/My Document/公共目录
        private const int CSIDL_BRAND_COMMONDATADIR = 0x0101;	// All Users\Application Data
        /// <summary>
        /// The 0x01xx values feed the Get_DataDir_* getters plus Get_CommonConfig and Get_DataXml.
        /// Changing a value here changes which path the native side is asked for, not the managed
        /// code path.
        /// </summary>
        private const int CSIDL_BRAND_COMMONDATADIR_BIN = 0x0102;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_CONF = 0x0103;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_DATA = 0x0104;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_LOG = 0x0105;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_TEMP = 0x0106;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_LANG = 0x0107;			// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML = 0x0108;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_CONFWIZARDXML = 0x0109;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_DATAXML = 0x010A;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_REGXML = 0x010B;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMON = 0x0111;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMON_DATA = 0x0114;	// All Users\Application Data
        #endregion

        #region static DLL 函数
        // 协议DLL函数
        #region c4
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetID(ref byte id);
        /// <summary>
        /// The text exports share one convention. The caller supplies a StringBuilder and its
        /// capacity, and CharSet.Unicode marshals it as a UTF-16 buffer, so len counts characters.
        /// A nonzero byte means success.
        /// </summary>
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetDescription(System.Text.StringBuilder str, int len);
        ////////获得产品默认安装目录
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetRegistryKey(System.Text.StringBuilder str, int len);
        ////////获得应用程序名，比如 CDU.EXE
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern byte GetApplication(System.Text.StringBuilder str, int len);
        /// <summary>
        /// Writes the logo's file path into the buffer. Both Get_Logo and Get_LogoPath call it and
        /// differ only in what they build from that path.
        /// </summary>
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetLogoEx(System.Text.StringBuilder str, int len);
        /// <summary>
        /// Returns two Win32 colour values through the ref parameters in one call. Get_BackColor
        /// and Get_ForeColor each make the full call and keep only the half they need.
        /// </summary>
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetClockColor(ref uint clrText, ref uint clrBk);

        /// <summary>
        /// Paired with the managed freeResources, which turns its byte result into a bool.
        /// </summary>
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte FreeResources();
        /// <summary>
        /// Takes two input strings and writes into destination, bounded by lenDestination, using
        /// the same UTF-16 buffer convention.
        /// </summary>
        [DllImportAttribute("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetInstrumentLangName(string instrument, string lang, StringBuilder destination, int lenDestination);
        //获得当前语言类型
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetLang(System.Text.StringBuilder str, int len);
        //获得首选语言类型
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetFirstLang(System.Text.StringBuilder str, int len);
        //获得用户安装路径
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetBrandPath(int csidl_brand, System.Text.StringBuilder str, int len);
        /////取得仪器种类
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool GetComponent(ref byte component);
        /////取得仪器安装在哪个区域，是桌面机还是播携机
        [DllImport("brandyexu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool GetInstallProductType(ref int component);

        #endregion
        #endregion

        /// <summary>
        /// 获得公司的Logo ID，由此ID生成Logo文件名：ID+".GIF"
        /// </summary>
        /// <returns>赋值Logo ID</returns>
        public byte Get_LogoID()
        {
            // The caller gets 0 both from the failure branch and from a successful call that
            // reports ID 0, so the two cases look the same.
            byte Id = 0;
            if (GetID(ref Id) != 0)
                return Id;
            else
                return 0;
        }
        /// <summary>
        /// 获得安装目录\DATA
        /// </summary>
        /// <returns>获得安装目录\DATA</returns>
        public string Get_InstallDir_Data()
        {
            // The private overload returns null on failure, so this and every other path getter
            // can hand back null rather than an empty string.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_DATA);
        }
        /// <summary>
        /// 获得安装目录\Lang
        /// </summary>
        /// <returns>获得安装目录\Lang</returns>
        public string Get_InstallDir_Lang()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_LANG);
        }
        /// <summary>
        /// 获得当前Application，只能在Initialize()调用正确
        /// </summary>
        /// <returns>获得当前应用程序名</returns>
        public string Get_Application()
        {
            // A StringBuilder constructed with 2048 has Capacity 2048, so the native side is told
            // it may write up to 2048 characters.
            System.Text.StringBuilder m_pchAppName = new System.Text.StringBuilder(2048);
            // Failure yields String.Empty here, unlike the path getters, so code that mixes both
            // kinds of result has to test for null and for empty.
            if (GetApplication(m_pchAppName, m_pchAppName.Capacity) != 0)
                return m_pchAppName.ToString();
            else
                return String.Empty;
        }
        /// <summary>
        /// 获得产品注册表路径
        /// </summary>
        /// <returns>返回产品注册表路径</returns>
        public string Get_RegistryKey()
        {
            // Same buffer pattern as Get_Application, including the empty-string fallback when
            // GetRegistryKey returns 0.
            System.Text.StringBuilder m_pchAppReg = new System.Text.StringBuilder(2048);
            if (GetRegistryKey(m_pchAppReg, m_pchAppReg.Capacity) != 0)
                return m_pchAppReg.ToString();
            else
                return String.Empty;
        }
        /// <summary>
        /// 获得安装目录\Bin
        /// </summary>
        /// <returns>获得安装目录\Bin</returns>
        public string Get_InstallDir_Bin()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_BIN);
        }

        /// <summary>
        /// 获得安装目录\Conf
        /// </summary>
        /// <returns>获得安装目录\Conf</returns>
        public string Get_InstallDir_Conf()
        {
            // A null result means the native lookup reported failure, not that the directory is
            // missing on disk. No file-system check is made here.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_CONF);
        }

        /// <summary>
        /// 获得公共职务\Lang
        /// </summary>
        /// <returns>获得公共职务\Lang</returns>
        public string Get_DataDir_Lang()
        {
            // Passes the common-data selector 0x0107, not the 0x0005 used by Get_InstallDir_Lang,
            // so the two language getters can resolve to different directories.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LANG);
        }
        /// <summary>
        /// 获得公共职务\Conf
        /// </summary>
        /// <returns>获得公共职务\Conf</returns>
        public string Get_DataDir_Conf()
        {
            // Selector 0x0103, the common-data counterpart of Get_InstallDir_Conf's 0x0003.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_CONF);

        }
        /// <summary>
        /// 获得公共职务\Log
        /// </summary>
        /// <returns>获得公共职务\Log</returns>
        public string Get_DataDir_Log()
        {
            // Path getters have no try/catch, unlike the colour and language getters. A missing
            // DLL or entry point therefore reaches the caller as an exception.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LOG);
        }
        /// <summary>
        /// 获得公共职务\Temp
        /// </summary>
        /// <returns>获得公共职务\Temp</returns>
        public string Get_DataDir_Temp()
        {
            // The returned string is passed on as given, with no trailing separator added or
            // checked.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_TEMP);
        }
        /// <summary>
        /// 获得公共职务\Data
        /// </summary>
        /// <returns>获得公共职务\Data</returns>
        public string Get_DataDir_Data()
        {
            // Selector 0x0104 differs from the 0x0114 used by Get_DataDir_Common_Data, even though
            // both method names end in Data.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATA);
        }
        /// <summary>
        /// 获得公共职务\SelveRoCommConfig.xml
        /// </summary>
        /// <returns>获得公共职务\SelveRoCommConfig.xml</returns>
        public string Get_CommonConfig()
        {
            // Per its summary, the result names an XML file rather than a directory, yet it goes
            // through the same path lookup.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML);
        }
        /// <summary>
        /// 获得安装目录\bin
        /// </summary>
        /// <returns>获得公共职务\bin</returns>
        public string Get_InstallDir_Common_Bin()
        {
            // Selector 0x0012 sits apart from the 0x0002–0x0007 run of the other install-dir
            // selectors but travels through the same lookup.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_COMMON_BIN);
        }
        /// <summary>
        /// 获得公共职务\Common
        /// </summary>
        /// <returns>获得公共职务\Common</returns>
        public string Get_DataDir_Common()
        {
            // Selector 0x0111. Together with the 0x0114 used by Get_DataDir_Common_Data, these are
            // the only 0x011x values in use.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON);
        }
        /// <summary>
        /// 获得公共职务\Common\Data
        /// </summary>
        /// <returns>获得公共职务\Common\Data</returns>
        public string Get_DataDir_Common_Data()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON_DATA);
        }
        /// <summary>
        /// 获得公共职务\DataXml		//仪器的配置文件---指明此机器为台式机还是便携机
        /// </summary>
        /// <returns>获得公共职务\DataXml</returns>
        public string Get_DataXml()
        {
            // Selector 0x010A. Per its summary this names the instrument configuration file, so
            // the result is a file path rather than a directory.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATAXML);
        }
        /// <summary>
        /// 获得背景色
        /// </summary>
        /// <returns>获得仪器背景色</returns>
        public Color Get_BackColor()
        {
            // Both ref arguments need definite values before the call, but only pbBk is read
            // afterwards.
            uint pbText = 0;
            uint pbBk = 0;
            try
            {
                // FromWin32 reads the value as 0x00BBGGRR. So pbBk = 0x00FF0000 becomes pure blue
                // (R 0, G 0, B 255), and 0x000000FF becomes red.
                if (GetClockColor(ref pbText, ref pbBk) != 0)
                    return ColorTranslator.FromWin32((int)pbBk);
                else
                {
                    // A zero return leaves the colour unknown, so the method logs to the console
                    // and falls back to White. This matches the default of
                    // BrandVariable.BRAND_BackColor.
                    Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    return Color.White;
                }
            }
            catch (Exception e)
            {
                // P/Invoke failures such as DllNotFoundException or EntryPointNotFoundException
                // land here and also yield White.
                Console.WriteLine(e.ToString());
                return Color.White;
            }
        }
        /// <summary>
        /// 获得前景色
        /// </summary>
        /// <returns>获得仪器前景色</returns>
        public Color Get_ForeColor()
        {
            // Same two-value call as Get_BackColor, but here only pbText is read afterwards.
            uint pbText = 0;
            uint pbBk = 0;
            try
            {
                // The text colour goes through the same 0x00BBGGRR conversion, so 0x00000000 gives
                // black and 0x00FFFFFF gives white.
                if (GetClockColor(ref pbText, ref pbBk) != 0)
                    return ColorTranslator.FromWin32((int)pbText);
                else
                {
                    // Falls back to Black, whereas BrandVariable.BRAND_ForeColor starts as White.
                    // Which default a caller sees depends on whether this getter ran.
                    Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    return Color.Black;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                // Exceptions also yield Black, so both failure paths give the same colour.
                return Color.Black;
            }
        }
        /// <summary>
        /// 获得公司商标
        /// </summary>
        /// <returns>获得公司商标</returns>
        public Image Get_Logo()
        {
            // The buffer receives the logo's full file name from GetLogoEx.
            System.Text.StringBuilder pchFilename = new System.Text.StringBuilder(2048);
            try
            {
                if (GetLogoEx(pchFilename, pchFilename.Capacity) != 0)
                {
                    // Checking existence first turns a missing file into null, instead of a
                    // FileNotFoundException from Image.FromFile.
                    if (File.Exists(pchFilename.ToString()))
                    {
                        // Image.FromFile keeps the file open until the image is disposed. The
                        // caller owns bm and must dispose it to release the file.
                        Image bm = Image.FromFile(pchFilename.ToString());
                        return bm;
                    }
                    else
                        return null;
                }
                else
                {
                    // Native failure and a missing file both return null, but only the native
                    // failure is logged.
                    Console.WriteLine("GetLogo() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                // Also catches the OutOfMemoryException that Image.FromFile throws when the file
                // is not a valid image format.
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same lookup as Get_Logo, but returns the path itself. Every failure yields "" rather
        /// than null.
        /// </summary>
        public string Get_LogoPath()
        {
            System.Text.StringBuilder pchFilename = new System.Text.StringBuilder(2048);
            try
            {
                if (GetLogoEx(pchFilename, pchFilename.Capacity) != 0)
                {
                    // A non-empty result named an existing file at the moment of this check.
                    // Nothing keeps the file there afterwards.
                    if (File.Exists(pchFilename.ToString()))
                        return pchFilename.ToString();
                    else
                        return "";
                }
                else
                {
                    Console.WriteLine("GetLogo() return FALSE");
                    return "";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }
        /// <summary>
        /// 获得当前语言种类
        /// </summary>
        /// <returns></returns>
        public string Get_Lang()
        {
            // Returns null on both native failure and exception, unlike the empty string from
            // Get_Application.
            System.Text.StringBuilder pchLang = new System.Text.StringBuilder(2048);
            try
            {
                if (GetLang(pchLang, pchLang.Capacity) != 0)
                    return pchLang.ToString();
                else
                {
                    Console.WriteLine("GetLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 获得首选语言
        /// </summary>
        /// <returns></returns>
        public string Get_FirstLang()
        {
            // Same shape as Get_Lang against GetFirstLang. A caller that falls back from one to
            // the other has to test for null, since neither returns an empty string on failure.
            System.Text.StringBuilder pchLang = new System.Text.StringBuilder(2048);
            try
            {
                if (GetFirstLang(pchLang, pchLang.Capacity) != 0)
                    return pchLang.ToString();
                else
                {
                    Console.WriteLine("GetFirstLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 获得用户安装目录
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private string GetBrandPath(int func)
        {
            // The three-argument call binds to the extern GetBrandPath by overload resolution, not
            // to this one-argument method, so there is no recursion.
            System.Text.StringBuilder pchPath = new System.Text.StringBuilder(2048);
            // Every Get_InstallDir_* and Get_DataDir_* getter passes this null-on-failure result
            // straight through.
            if (GetBrandPath(func, pchPath, pchPath.Capacity) != 0)
                return pchPath.ToString();
            else
                return null;
        }

        //取得仪器种类
        //COM:   PORTABLE-COMPUTER
        //MOD:	TOP-MODULE
        //DES:	DESKTOP-COMPUTER
        //MUL-CHAR-COLOR:	MUL-DISPLAY--多个显示器，MULCHAR-字符显示器，CHAR-COLOR--字符彩色显示器
        //PRO-STANDARD-ARM:	PRO-STANDARD-ARM--
        //PRO-BEDSIDE:		PRO-BEDSIDE--
        //PRO-SLIM:			PRO-SLIM--
        //PRO-TOWER:		PRO-TOWER--
        //PRO-PRIMARY:		PRO-PRIMARY--
        //PRO-PRIMARY-DIAL:	PRO-PRIMARY-DIAL--
        public BRAND_Components GetBrandComponent()
        {
            // On failure the UNKNOWN member is returned explicitly, rather than casting this
            // initial 0.
            byte pComponent = 0;
            // The byte is cast to BRAND_Components without a range check. A value with no named
            // member comes back as that bare numeric enum value.
            if (GetComponent(ref pComponent) == true)
                return (BRAND_Components)pComponent;
            else
                return BRAND_Components.BRAND_COMPONENT_UNKNOWN;
        }
        /// <summary>
        /// 取得仪器安装是哪类产品
        /// </summary>
        /// <returns></returns>
        public BRAND_InstallProductType GetInstallProductType()
        {
            // Same shape as GetBrandComponent, but with an int cast to BRAND_InstallProductType.
            // Its UNKNOWN member is also the initial value of BrandVariable.InstallProductType.
            int pType = 0;
            if (GetInstallProductType(ref pType) == true)
                return (BRAND_InstallProductType)pType;
            else
                return BRAND_InstallProductType.BRAND_INSTALLTYPE_UNKNOWN;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        public bool freeResources()
        {
            // Any nonzero byte maps to true, and 0 maps to false.
            return (FreeResources() == 0) ? false : true;
        }
    }
    /// <summary>
    /// CD
    /// </summary>
    public class BrandyCDBluMgr : IBrandyMgr
    {
        #region 定数定义
        /// <summary>
        /// Same selector values as BrandyIDC4Mgr; only the library that receives them differs.
        /// </summary>
        private const int CSIDL_BRAND_INSTALLDIR_BIN = 0x0002;		// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_CONF = 0x0003;		// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_DATA = 0x0004;		// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_LANG = 0x0005;		// <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_SKININI = 0x0006;  // <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_SKINIMAGES = 0x0007;  // <user name>\Application Data
        private const int CSIDL_BRAND_INSTALLDIR_COMMON_BIN = 0x0012;  // UAgent.EXE同级目录

        // Windows 目录/My Document/公共目录
        private const int CSIDL_BRAND_COMMONDATADIR = 0x0101;	// All Users\Application Data
        /// <summary>
        /// As in the other class, the 0x01xx selectors back the common-data getters and the two XML
        /// file lookups.
        /// </summary>
        private const int CSIDL_BRAND_COMMONDATADIR_BIN = 0x0102;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_CONF = 0x0103;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_DATA = 0x0104;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_LOG = 0x0105;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_TEMP = 0x0106;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_LANG = 0x0107;			// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML = 0x0108;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_CONFWIZARDXML = 0x0109;		// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_DATAXML = 0x010A;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_REGXML = 0x010B;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMON = 0x0111;	// All Users\Application Data
        private const int CSIDL_BRAND_COMMONDATADIR_COMMON_DATA = 0x0114;	// All Users\Application Data
        #endregion

        #region static DLL 函数
        #region cd
        // 协议DLL函数
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetID(ref byte id);
        /// <summary>
        /// The export set and signatures match BrandyIDC4Mgr but are bound to a different DLL name,
        /// so both classes offer the same managed getters over separate native code.
        /// </summary>
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetDescription(System.Text.StringBuilder str, int len);
        ////////获得产品默认安装目录
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetRegistryKey(System.Text.StringBuilder str, int len);
        ////////获得应用程序名，比如 CDU.EXE
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern byte GetApplication(System.Text.StringBuilder str, int len);
        /// <summary>
        /// Feeds both Get_Logo and Get_LogoPath of this class.
        /// </summary>
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetLogoEx(System.Text.StringBuilder str, int len);
        /// <summary>
        /// One call returns the text and background colours together.
        /// </summary>
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetClockColor(ref uint clrText, ref uint clrBk);

        /// <summary>
        /// Released through freeResources at the end of this class.
        /// </summary>
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte FreeResources();
        /// <summary>
        /// Declared with the full DllImportAttribute name but marshalled like the other exports.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetInstrumentLangName(string instrument, string lang, StringBuilder destination, int lenDestination);
        //获得当前语言类型
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetLang(System.Text.StringBuilder str, int len);
        //获得首选语言类型
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetFirstLang(System.Text.StringBuilder str, int len);
        //获得用户安装路径
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern byte GetBrandPath(int csidl_brand, System.Text.StringBuilder str, int len);
        /////取得仪器种类
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool GetComponent(ref byte component);
        /////取得仪器安装在哪个区域，是桌面机还是播携机
        [DllImport("brandyexbu-14.0.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool GetInstallProductType(ref int component);

        #endregion
        #endregion
        /// <summary>
        /// 获得公司的Logo ID，由此ID生成Logo文件名：ID+".GIF"
        /// </summary>
        /// <returns>赋值Logo ID</returns>
        public byte Get_LogoID()
        {
            // An ID of 0 comes back both when the call succeeds with ID 0 and when it fails.
            byte Id = 0;
            if (GetID(ref Id) != 0)
                return Id;
            else
                return 0;
        }
        /// <summary>
        /// 获得安装目录\DATA
        /// </summary>
        /// <returns>获得安装目录\DATA</returns>
        public string Get_InstallDir_Data()
        {
            // Path getters here also return null when the native lookup fails.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_DATA);
        }
        /// <summary>
        /// 获得安装目录\Lang
        /// </summary>
        /// <returns>获得安装目录\Lang</returns>
        public string Get_InstallDir_Lang()
        {
            // Uses install-dir selector 0x0005, while Get_DataDir_Lang uses 0x0107.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_LANG);
        }
        /// <summary>
        /// 获得当前Application，只能在Initialize()调用正确
        /// </summary>
        /// <returns>获得当前应用程序名</returns>
        public string Get_Application()
        {
            // 2048-character buffer, with its Capacity passed as the write limit.
            System.Text.StringBuilder m_pchAppName = new System.Text.StringBuilder(2048);
            // Empty string on failure, not null.
            if (GetApplication(m_pchAppName, m_pchAppName.Capacity) != 0)
                return m_pchAppName.ToString();
            else
                return String.Empty;
        }
        /// <summary>
        /// 获得产品注册表路径
        /// </summary>
        /// <returns>返回产品注册表路径</returns>
        public string Get_RegistryKey()
        {
            System.Text.StringBuilder m_pchAppReg = new System.Text.StringBuilder(2048);
            // Nonzero means the registry key text was written. Zero gives String.Empty.
            if (GetRegistryKey(m_pchAppReg, m_pchAppReg.Capacity) != 0)
                return m_pchAppReg.ToString();
            else
                return String.Empty;
        }
        /// <summary>
        /// 获得安装目录\Bin
        /// </summary>
        /// <returns>获得安装目录\Bin</returns>
        public string Get_InstallDir_Bin()
        {
            // No try/catch in the path getters, so a missing DLL throws to the caller.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_BIN);
        }

        /// <summary>
        /// 获得安装目录\Conf
        /// </summary>
        /// <returns>获得安装目录\Conf</returns>
        public string Get_InstallDir_Conf()
        {
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_CONF);
        }

        /// <summary>
        /// 获得公共职务\Lang
        /// </summary>
        /// <returns>获得公共职务\Lang</returns>
        public string Get_DataDir_Lang()
        {
            // Common-data language selector, distinct from the install-dir one in
            // Get_InstallDir_Lang.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LANG);
        }
        /// <summary>
        /// 获得公共职务\Conf
        /// </summary>
        /// <returns>获得公共职务\Conf</returns>
        public string Get_DataDir_Conf()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_CONF);

        }
        /// <summary>
        /// 获得公共职务\Log
        /// </summary>
        /// <returns>获得公共职务\Log</returns>
        public string Get_DataDir_Log()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_LOG);
        }
        /// <summary>
        /// 获得公共职务\Temp
        /// </summary>
        /// <returns>获得公共职务\Temp</returns>
        public string Get_DataDir_Temp()
        {
            // Result is used as returned, with no separator normalisation.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_TEMP);
        }
        /// <summary>
        /// 获得公共职务\Data
        /// </summary>
        /// <returns>获得公共职务\Data</returns>
        public string Get_DataDir_Data()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATA);
        }
        /// <summary>
        /// 获得公共职务\SelveRoCommConfig.xml
        /// </summary>
        /// <returns>获得公共职务\SelveRoCommConfig.xml</returns>
        public string Get_CommonConfig()
        {
            // Returns a file path through the directory lookup, per its summary.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMONCONFIGXML);
        }
        /// <summary>
        /// 获得安装目录\bin
        /// </summary>
        /// <returns>获得公共职务\bin</returns>
        public string Get_InstallDir_Common_Bin()
        {
            // Selector 0x0012, outside the 0x0002–0x0007 run.
            return GetBrandPath(CSIDL_BRAND_INSTALLDIR_COMMON_BIN);
        }
        /// <summary>
        /// 获得公共职务\Common
        /// </summary>
        /// <returns>获得公共职务\Common</returns>
        public string Get_DataDir_Common()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON);
        }
        /// <summary>
        /// 获得公共职务\Common\Data
        /// </summary>
        /// <returns>获得公共职务\Common\Data</returns>
        public string Get_DataDir_Common_Data()
        {
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_COMMON_DATA);
        }
        /// <summary>
        /// 获得公共职务\DataXml		//仪器的配置文件---指明此机器为台式机还是便携机
        /// </summary>
        /// <returns>获得公共职务\DataXml</returns>
        public string Get_DataXml()
        {
            // File path of the instrument configuration file, or null on failure.
            return GetBrandPath(CSIDL_BRAND_COMMONDATADIR_DATAXML);
        }
        /// <summary>
        /// 获得背景色
        /// </summary>
        /// <returns>获得仪器背景色</returns>
        public Color Get_BackColor()
        {
            // Both ref arguments must be initialised; only pbBk is read.
            uint pbText = 0;
            uint pbBk = 0;
            try
            {
                // For example, pbBk = 0x0000FF00 converts to pure green (R 0, G 255, B 0).
                if (GetClockColor(ref pbText, ref pbBk) != 0)
                    return ColorTranslator.FromWin32((int)pbBk);
                else
                {
                    // Logs and falls back to White.
                    Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    return Color.White;
                }
            }
            catch (Exception e)
            {
                // Load or entry-point failures of the native call also yield White.
                Console.WriteLine(e.ToString());
                return Color.White;
            }
        }
        /// <summary>
        /// 获得前景色
        /// </summary>
        /// <returns>获得仪器前景色</returns>
        public Color Get_ForeColor()
        {
            // Only pbText is read after the call.
            uint pbText = 0;
            uint pbBk = 0;
            try
            {
                // pbText = 0x00808080 converts to mid grey (R 128, G 128, B 128).
                if (GetClockColor(ref pbText, ref pbBk) != 0)
                    return ColorTranslator.FromWin32((int)pbText);
                else
                {
                    // Falls back to Black, not to the White default of
                    // BrandVariable.BRAND_ForeColor.
                    Console.WriteLine("GetClockColor(text,bk) return FALSE");
                    return Color.Black;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                // Exceptions give the same Black fallback.
                return Color.Black;
            }
        }
        /// <summary>
        /// 获得公司商标
        /// </summary>
        /// <returns>获得公司商标</returns>
        public Image Get_Logo()
        {
            System.Text.StringBuilder pchFilename = new System.Text.StringBuilder(2048);
            try
            {
                // Nonzero means the buffer holds the logo file name.
                if (GetLogoEx(pchFilename, pchFilename.Capacity) != 0)
                {
                    // Missing file gives null without reaching Image.FromFile.
                    if (File.Exists(pchFilename.ToString()))
                    {
                        // The returned image holds the file open; the caller must dispose it.
                        Image bm = Image.FromFile(pchFilename.ToString());
                        return bm;
                    }
                    else
                        return null;
                }
                else
                {
                    Console.WriteLine("GetLogo() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                // Covers an invalid image file, which makes Image.FromFile throw
                // OutOfMemoryException.
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Mirrors Get_Logo but returns the path, using "" for every failure.
        /// </summary>
        public string Get_LogoPath()
        {
            System.Text.StringBuilder pchFilename = new System.Text.StringBuilder(2048);
            try
            {
                if (GetLogoEx(pchFilename, pchFilename.Capacity) != 0)
                {
                    if (File.Exists(pchFilename.ToString()))
                        return pchFilename.ToString();
                    else
                        return "";
                }
                else
                {
                    // Native failure is logged; a missing file returns "" silently.
                    Console.WriteLine("GetLogo() return FALSE");
                    return "";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }
        /// <summary>
        /// 获得当前语言种类
        /// </summary>
        /// <returns></returns>
        public string Get_Lang()
        {
            // Current language text, or null on failure or exception.
            System.Text.StringBuilder pchLang = new System.Text.StringBuilder(2048);
            try
            {
                if (GetLang(pchLang, pchLang.Capacity) != 0)
                    return pchLang.ToString();
                else
                {
                    Console.WriteLine("GetLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 获得首选语言
        /// </summary>
        /// <returns></returns>
        public string Get_FirstLang()
        {
            // First language text, with the same null fallback as Get_Lang.
            System.Text.StringBuilder pchLang = new System.Text.StringBuilder(2048);
            try
            {
                if (GetFirstLang(pchLang, pchLang.Capacity) != 0)
                    return pchLang.ToString();
                else
                {
                    Console.WriteLine("GetFirstLang() return FALSE");
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 获得用户安装目录
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private string GetBrandPath(int func)
        {
            // Shared 2048-character buffer for every path selector in this class.
            System.Text.StringBuilder pchPath = new System.Text.StringBuilder(2048);
            // Binds to the three-argument extern, not back to this method.
            if (GetBrandPath(func, pchPath, pchPath.Capacity) != 0)
                return pchPath.ToString();
            else
                return null;
        }

        //取得仪器种类
        //COM:   PORTABLE-COMPUTER
        //MOD:	TOP-MODULE
        //DES:	DESKTOP-COMPUTER
        //MUL-CHAR-COLOR:	MUL-DISPLAY--多个显示器，MULCHAR-字符显示器，CHAR-COLOR--字符彩色显示器
        //PRO-STANDARD-ARM:	PRO-STANDARD-ARM--
        //PRO-BEDSIDE:		PRO-BEDSIDE--
        //PRO-SLIM:			PRO-SLIM--
        //PRO-TOWER:		PRO-TOWER--
        //PRO-PRIMARY:		PRO-PRIMARY--
        //PRO-PRIMARY-DIAL:	PRO-PRIMARY-DIAL--
        public BRAND_Components GetBrandComponent()
        {
            // Initial 0 is never cast; failure returns the UNKNOWN member explicitly.
            byte pComponent = 0;
            // The cast does not check range, so unnamed byte values pass through.
            if (GetComponent(ref pComponent) == true)
                return (BRAND_Components)pComponent;
            else
                return BRAND_Components.BRAND_COMPONENT_UNKNOWN;
        }
        /// <summary>
        /// 取得仪器安装是哪类产品
        /// </summary>
        /// <returns></returns>
        public BRAND_InstallProductType GetInstallProductType()
        {
            int pType = 0;
            // The int is cast to BRAND_InstallProductType unchecked; false gives UNKNOWN.
            if (GetInstallProductType(ref pType) == true)
                return (BRAND_InstallProductType)pType;
            else
                return BRAND_InstallProductType.BRAND_INSTALLTYPE_UNKNOWN;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        public bool freeResources()
        {
            // Nonzero byte gives true, and 0 gives false.
            return (FreeResources() == 0) ? false : true;
        }
    }

}
