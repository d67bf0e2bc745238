using System.Drawing;

namespace BrandyManager
{
    /// <summary>
    /// 品牌变量，由品牌管理程序生成
    /// </summary>
    public class BrandVariable
    {
        /// <summary>
        /// Stays null until the brand manager assigns it. Once an Image from Get_Logo is stored
        /// here, this object holds it and its open file.
        /// </summary>
        public   Image BRAND_Logo;//公司Logo
        /// <summary>
        /// Empty means no logo path has been set. Get_LogoPath also returns an empty string when
        /// the library fails or the file is missing.
        /// </summary>
        public   string BRAND_LogoPath = "";//公司Logo PATH
        /// <summary>
        /// Zero is both the default and what Get_LogoID returns on failure, so zero alone does not
        /// show whether an ID was read.
        /// </summary>
        public   byte BRAND_LogoID = 0;//公司Logo 的编号，由品牌管理程序赋值
        /// <summary>
        /// Empty until assigned. Get_Lang and Get_FirstLang return null on failure, so assigning
        /// their result can leave null here.
        /// </summary>
        public   string BRAND_Lang = "";//当前选中的语言，默认是品牌描述文件中的首选语言
        public   string BRAND_Application = "";//当前方案名称,比如：BCK4000、BCS3000
        /// <summary>
        /// Left at the enum's zero value until assigned, which is not necessarily
        /// BRAND_COMPONENT_UNKNOWN.
        /// </summary>
        public BRAND_Components BRAND_Component;//当前仪器的组成：台式机、便携机

        //品牌基准变量，位置取决于品牌管理程序的应用方式，比如window目录、My Document目录等

        //BRAND_InstallDir_*：专业用户，位于仪器的根目录下：
        //（仪器上的Agent、窗口安装都要设置此相关注册表路径，详细信息查询注册表）
        public   string BRAND_InstallDir_Data = "";//数据目录
        /// <summary>
        /// Every path field starts empty. Copying a getter result here can make it null, because
        /// the path getters return null on failure.
        /// </summary>
        public   string BRAND_InstallDir_Application_Data = "";//当前方案的数据目录
        public   string BRAND_InstallDir_Bin = "";//执行文件
        public   string BRAND_InstallDir_Conf = "";//配置文件目录
        public   string BRAND_InstallDir_Application_Conf = "";	//应用于当前方案的配置文件目录
        public   string BRAND_InstallDir_Image = "";//skin目录
        public   string BRAND_InstallDir_Lang = "";//语言目录
        public   string BRAND_InstallDir_Common_Bin = "";//公用程序目录（如Agent：Agent只负责启动，所以是通用的）

        //BRAND_DataDir_*：普通用户，位于应用系统的“全局”路径下：
        //应用系统看来，此类品牌路径都是固定不变的，都用此类宏来取代
        public   string BRAND_DataDir_Common = "";//Documents and Settings\All Users\Application Data\SelveRo		//ConfigProfile、app相关文件放此目录下
        public   string BRAND_DataDir_Common_Data = "";//Documents and Settings\All Users\Application Data\SelveRo\Data	//（Agent：license也放在此目录下，Audible的声音也放在此目录下）
        public   string BRAND_DataDir_Conf = "";//Documents and Settings\All Users\Application Data\SelveRo\Conf	//所有的配置文件
        public   string BRAND_DataDir_Application_Conf = "";	//Documents and Settings\All Users\Application Data\SelveRo\Conf\ChgMgr	//应用于当前方案的配置文件目录
        public   string BRAND_DataDir_Lang = "";//Documents and Settings\All Users\Application Data\SelveRo\Conf\Lang	//所有的语言文件，等所有lang都同化在此目录下
        public   string BRAND_DataDir_Log = "";//Documents and Settings\All Users\Application Data\SelveRo\Log
        public   string BRAND_DataDir_Temp = "";//Documents and Settings\All Users\Application Data\SelveRo\Temp
        public   string BRAND_DataDir_Data = "";//Documents and Settings\All Users\Application Data\SelveRo\Data
        public   string BRAND_DataDir_Application_Data = "";//Documents and Settings\All Users\Application Data\SelveRo\Data\ChgMgr
        public   string BRAND_CommonConfig = "";//SelveRoCommonConfig.XML
        public   string BRAND_DataXml = "";//仪器的配置文件---指明此机器为台式机还是便携机

        public   string BRAND_Layout_XML = "";//当前主界面选择的布局Layout
        public   string BRAND_Layout_LandPort_XML_Landscape = "";//当前启动方案选择的布局Layout -- 横向显示
        public   string BRAND_Layout_LandPort_XML_Portrait = "";//当前启动方案选择的布局Layout -- 纵向显示
        public   string BRAND_Layout_LandPort_XML_Landscape_LTR = "";//当前启动方案选择的布局Layout -- 横向显示/从左到右
        public   string BRAND_Layout_LandPort_XML_Landscape_RTL = "";//当前启动方案选择的布局Layout -- 横向显示/从右到左
        public   string BRAND_Layout_LandPort_XML_Portrait_LTR = "";//当前启动方案选择的布局Layout -- 纵向显示/从左到右
        public   string BRAND_Layout_LandPort_XML_Portrait_RTL = "";//当前启动方案选择的布局Layout -- 纵向显示/从右到左

        /// <summary>
        /// Both colours default to white. Get_ForeColor falls back to black, so an unassigned
        /// foreground differs from a failed read.
        /// </summary>
        public Color BRAND_BackColor = Color.White;//背景色
        public Color BRAND_ForeColor = Color.White;//前景色


        /// <summary>
        /// UNKNOWN is also what GetInstallProductType returns when the library call fails.
        /// </summary>
        public BRAND_InstallProductType InstallProductType = BRAND_InstallProductType.BRAND_INSTALLTYPE_UNKNOWN;//标识安装的产品
    }
}
