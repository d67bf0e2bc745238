/*
 * Runs each of the three brand managers against a text description written to a fresh folder, with
 * only that manager's environment variable pointing at it. One case gives a full description and
 * checks every getter. The other names only a missing logo and checks each getter's failure value.
 * Dispose clears the three variables after every case.
 */
using System;
using System.Drawing;
using System.IO;
using BrandyManager;
using Xunit;

public class BrandyTests : IDisposable
{
    private static readonly string[] LibraryVariables = { "BRANDYEXNU_FILE", "BRANDYEXU_FILE", "BRANDYEXBU_FILE" };
    /// <summary>
    /// xUnit makes a new instance for each case, so each case writes brand.txt into a folder of its
    /// own.
    /// </summary>
    private readonly string folder = TestFiles.NewFolder();

    public static readonly TheoryData<string, string> Managers = new TheoryData<string, string>
    {
        { "BrandyCDNeroMgr", "BRANDYEXNU_FILE" },
        { "BrandyIDC4Mgr", "BRANDYEXU_FILE" },
        { "BrandyCDBluMgr", "BRANDYEXBU_FILE" },
    };

    // Only the manager's own library gets the description; the others find none.
    private IBrandyMgr Describe(string manager, string variable, string description)
    {
        string file = Path.Combine(folder, "brand.txt");
        File.WriteAllText(file, description);
        // Clearing the other two variables means a manager that reads the wrong one finds no
        // description and fails the first case.
        foreach (string name in LibraryVariables)
            Environment.SetEnvironmentVariable(name, name == variable ? file : null);
        // The manager is made from its type name in the BrandyManager namespace of the interface's
        // assembly. freeResources must succeed at once, and the assertions that follow expect the
        // getters to keep answering after it.
        IBrandyMgr brandyMgr = (IBrandyMgr)Activator.CreateInstance(typeof(IBrandyMgr).Assembly.GetType("BrandyManager." + manager));
        Assert.True(brandyMgr.freeResources());
        return brandyMgr;
    }

    public void Dispose()
    {
        foreach (string name in LibraryVariables)
            Environment.SetEnvironmentVariable(name, null);
    }

    [Theory]
    [MemberData(nameof(Managers))]
    public void EachManagerReadsItsOwnBrandLibrary(string manager, string variable)
    {
        string logo = Path.Combine(folder, "logo.png");
        using (Bitmap bitmap = new Bitmap(12, 8))
            bitmap.Save(logo);
        // Gives one path line per code, e.g. path_2=/brand/2. The assertions below tie each getter
        // to its code, Get_InstallDir_Bin to 2 and Get_DataDir_Log to 261.
        string paths = "";
        foreach (int code in new[] { 2, 3, 4, 5, 18, 259, 260, 261, 262, 263, 264, 266, 273, 276 })
            paths += string.Format("path_{0}=/brand/{0}\n", code);
        IBrandyMgr brandyMgr = Describe(manager, variable, paths +
            "application=CDU.EXE\nregistry_key=Software\\Brand\\CDU\nlogo_id=7\nlogo=" + logo +
            "\nclock_text=0x00FF0000\nclock_back=0x000000FF\nlang=it-IT\nfirst_lang=en-GB\ncomponent=2\ninstall_product_type=4\n");

        Assert.Equal(7, brandyMgr.Get_LogoID());
        Assert.Equal("CDU.EXE", brandyMgr.Get_Application());
        Assert.Equal("Software\\Brand\\CDU", brandyMgr.Get_RegistryKey());
        Assert.Equal("/brand/2", brandyMgr.Get_InstallDir_Bin());
        Assert.Equal("/brand/3", brandyMgr.Get_InstallDir_Conf());
        Assert.Equal("/brand/4", brandyMgr.Get_InstallDir_Data());
        Assert.Equal("/brand/5", brandyMgr.Get_InstallDir_Lang());
        Assert.Equal("/brand/18", brandyMgr.Get_InstallDir_Common_Bin());
        Assert.Equal("/brand/259", brandyMgr.Get_DataDir_Conf());
        Assert.Equal("/brand/260", brandyMgr.Get_DataDir_Data());
        Assert.Equal("/brand/261", brandyMgr.Get_DataDir_Log());
        Assert.Equal("/brand/262", brandyMgr.Get_DataDir_Temp());
        Assert.Equal("/brand/263", brandyMgr.Get_DataDir_Lang());
        Assert.Equal("/brand/264", brandyMgr.Get_CommonConfig());
        Assert.Equal("/brand/266", brandyMgr.Get_DataXml());
        Assert.Equal("/brand/273", brandyMgr.Get_DataDir_Common());
        Assert.Equal("/brand/276", brandyMgr.Get_DataDir_Common_Data());
        // Compared by ARGB value because Color equality also compares names, so a colour built
        // from a number is not Equal to Color.Red. The two clock entries are expected back as a
        // red back colour and a blue fore colour.
        Assert.Equal(Color.Red.ToArgb(), brandyMgr.Get_BackColor().ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), brandyMgr.Get_ForeColor().ToArgb());
        Assert.Equal(logo, brandyMgr.Get_LogoPath());
        using (Image image = brandyMgr.Get_Logo())
            Assert.Equal(new Size(12, 8), image.Size);
        Assert.Equal("it-IT", brandyMgr.Get_Lang());
        Assert.Equal("en-GB", brandyMgr.Get_FirstLang());
        Assert.Equal(BRAND_Components.BRAND_COMPONENT_CAR, brandyMgr.GetBrandComponent());
        Assert.Equal(BRAND_InstallProductType.BRAND_INSTALLTYPE_UNIQUE, brandyMgr.GetInstallProductType());
    }

    [Theory]
    [MemberData(nameof(Managers))]
    public void EachGetterGivesItsFailureValueWhenTheLibrarySaysNo(string manager, string variable)
    {
        // Only the logo key is given and its file is not there, so every getter must take its
        // failure path.
        IBrandyMgr brandyMgr = Describe(manager, variable, "logo=" + Path.Combine(folder, "missing.png") + "\n");

        Assert.Equal(0, brandyMgr.Get_LogoID());
        Assert.Equal("", brandyMgr.Get_Application());
        Assert.Equal("", brandyMgr.Get_RegistryKey());
        Assert.Null(brandyMgr.Get_DataDir_Log());
        Assert.Null(brandyMgr.Get_InstallDir_Bin());
        // Direct equality here means the failure colours must be the named White and Black
        // themselves.
        Assert.Equal(Color.White, brandyMgr.Get_BackColor());
        Assert.Equal(Color.Black, brandyMgr.Get_ForeColor());
        Assert.Null(brandyMgr.Get_Logo());
        // Empty even though a logo key is given, because the file it names does not exist.
        Assert.Equal("", brandyMgr.Get_LogoPath());
        Assert.Null(brandyMgr.Get_Lang());
        Assert.Null(brandyMgr.Get_FirstLang());
        Assert.Equal(BRAND_Components.BRAND_COMPONENT_UNKNOWN, brandyMgr.GetBrandComponent());
        Assert.Equal(BRAND_InstallProductType.BRAND_INSTALLTYPE_UNKNOWN, brandyMgr.GetInstallProductType());
    }
}
