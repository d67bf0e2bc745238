/*
 * Reads the brand through BrandyIDC4Mgr, starts a log in the brand's log folder and shows one form
 * that is built in code and laid out by a Resizer. Main copies every brand value into a
 * BrandVariable and frees the manager before anything else uses those values. BuildForm places
 * each control by name at fixed coordinates. The Resizer is sized to the monitor and rearranges
 * the controls once the form is shown. The log stops after Application.Run returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrandyManager;
using GarveTec;
using GarveTec.Controls;
using GarveTec.Forms;
using LogTracerPack;

namespace Example
{
    // What a calling program does with the three parts: it reads its brand, logs what it does in
    // the brand's log folder, and shows a form laid out by the Resizer from its style files.
    static class Program
    {
        // The log's lines decrypt with this key (LogTracerPack.Crypt).
        const string LogKey = "garvetec-example";

        class ExampleForm : TGR3FormBase, ITGR3FormContainer
        {
        }

        // An item of the InputCombo's list.
        class Unit
        {
            public string Testo { get; set; }
            public string Valore { get; set; }
        }

        /// <summary>
        /// Main calls this while the manager still holds its resources and frees them only
        /// afterwards. Each field takes the getter of the same meaning. On a missing entry the
        /// getters give the failure values that BrandyTests list, such as null for folders and
        /// languages.
        /// </summary>
        static BrandVariable ReadBrand(IBrandyMgr brandyMgr)
        {
            BrandVariable brand = new BrandVariable();
            brand.BRAND_Logo = brandyMgr.Get_Logo();
            brand.BRAND_LogoPath = brandyMgr.Get_LogoPath();
            brand.BRAND_LogoID = brandyMgr.Get_LogoID();
            brand.BRAND_Lang = brandyMgr.Get_Lang();
            brand.BRAND_Application = brandyMgr.Get_Application();
            brand.BRAND_Component = brandyMgr.GetBrandComponent();
            brand.BRAND_InstallDir_Data = brandyMgr.Get_InstallDir_Data();
            brand.BRAND_InstallDir_Bin = brandyMgr.Get_InstallDir_Bin();
            brand.BRAND_InstallDir_Conf = brandyMgr.Get_InstallDir_Conf();
            brand.BRAND_InstallDir_Lang = brandyMgr.Get_InstallDir_Lang();
            brand.BRAND_InstallDir_Common_Bin = brandyMgr.Get_InstallDir_Common_Bin();
            brand.BRAND_DataDir_Common = brandyMgr.Get_DataDir_Common();
            brand.BRAND_DataDir_Common_Data = brandyMgr.Get_DataDir_Common_Data();
            brand.BRAND_DataDir_Conf = brandyMgr.Get_DataDir_Conf();
            brand.BRAND_DataDir_Lang = brandyMgr.Get_DataDir_Lang();
            brand.BRAND_DataDir_Log = brandyMgr.Get_DataDir_Log();
            brand.BRAND_DataDir_Temp = brandyMgr.Get_DataDir_Temp();
            brand.BRAND_DataDir_Data = brandyMgr.Get_DataDir_Data();
            brand.BRAND_CommonConfig = brandyMgr.Get_CommonConfig();
            brand.BRAND_DataXml = brandyMgr.Get_DataXml();
            brand.BRAND_BackColor = brandyMgr.Get_BackColor();
            brand.BRAND_ForeColor = brandyMgr.Get_ForeColor();
            brand.InstallProductType = brandyMgr.GetInstallProductType();
            return brand;
        }

        /// <summary>
        /// Returns the same control typed as T, so the caller can go on setting properties, as
        /// BuildForm does with Text. The name matters: the Resizer's style files address controls
        /// by it, as the grip entries in ControlsTests show.
        /// </summary>
        static T Place<T>(Control parent, T control, string name, int x, int y, int width, int height) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            parent.Controls.Add(control);
            return control;
        }

        static Form BuildForm(BrandVariable brand, string folder)
        {
            ExampleForm form = new ExampleForm { Name = "ExampleForm", Text = brand.BRAND_Application, StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = new Size(800, 600), BackColor = brand.BRAND_BackColor, ForeColor = brand.BRAND_ForeColor };
            Place(form, new TGR3LabelIDC4(), "title", 20, 20, 500, 40).Text = brand.BRAND_Application + " - " + brand.BRAND_Component;
            Place(form, new TGR3PictureBox { Image = brand.BRAND_Logo, SizeMode = PictureBoxSizeMode.Zoom }, "logo", 20, 70, 120, 60);
            Place(form, new TGR3CheckBox(), "check", 160, 85, 200, 30);
            Place(form, new TGR3PanelNoSize(), "grip", 560, 420, 64, 64);

            // The first column is a fixed 150 pixels and the second takes what remains, 350 of the
            // 500. ControlsTests show the Resizer scaling absolute column widths along with the
            // table.
            TGR3TableLayoutPanel table = Place(form, new TGR3TableLayoutPanel { ColumnCount = 2, RowCount = 2 }, "table", 20, 150, 500, 100);
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new TGR3LabelIDC4 { Name = "language_name", Text = "Language", Dock = DockStyle.Fill }, 0, 0);
            table.Controls.Add(new TGR3LabelIDC4 { Name = "language", Text = brand.BRAND_Lang, Dock = DockStyle.Fill }, 1, 0);
            table.Controls.Add(new TGR3LabelIDC4 { Name = "log_name", Text = "Log", Dock = DockStyle.Fill }, 0, 1);
            table.Controls.Add(new TGR3LabelIDC4 { Name = "log", Text = brand.BRAND_DataDir_Log, Dock = DockStyle.Fill }, 1, 1);

            TGR3Panel menu = Place(form, new TGR3Panel(), "menu", 20, 270, 500, 90);
            string[] entries = { "Open", "Save", "Print", "Close" };
            for (int i = 0; i < entries.Length; i++)
            {
                // All four buttons get the same location and size. They differ only by text, by
                // the name menu_ plus their entry, and by ConcatOrder, 0 for Open up to 3 for
                // Close, under the shared ConcatLabel menu.
                TGR3ButtonIDC4 button = Place(menu, new TGR3ButtonIDC4(), "menu_" + entries[i], 0, 0, 160, 40);
                button.Text = entries[i];
                button.ConcatLabel = "menu";
                button.ConcatOrder = i;
                button.ConcatDirection = ConcatDirection.Horizontal;
            }

            ThumbnailControl thumbnail = Place(form, new ThumbnailControl(), "thumbnail", 560, 20, 142, 282);
            thumbnail.ThumbTitle = "Manual";
            thumbnail.ThumbImage = Path.Combine(folder, "manual.png");

            // Lang decides which decimal separator the input lets through: a comma for it-IT, a
            // point for en-GB and neither without a language, as ControlsTests show. Valore is a
            // string here and an int in the tests.
            InputCombo input = Place(form, new InputCombo { Lang = brand.BRAND_Lang }, "input", 20, 470, 380, 100);
            input.ComboDataSource = new List<Unit> { new Unit { Testo = "mm", Valore = "0.001" }, new Unit { Testo = "cm", Valore = "0.01" } };
            return form;
        }

        [STAThread]
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // An outside value of BRANDYEXU_FILE wins; only when it is absent does brand.txt
            // beside the executable serve. BrandyTests pair BrandyIDC4Mgr with this variable.
            if (Environment.GetEnvironmentVariable("BRANDYEXU_FILE") == null)
                Environment.SetEnvironmentVariable("BRANDYEXU_FILE", Path.Combine(folder, "brand.txt"));
            Directory.SetCurrentDirectory(folder);

            IBrandyMgr brandyMgr = new BrandyIDC4Mgr();
            BrandVariable brand = ReadBrand(brandyMgr);
            brandyMgr.freeResources();

            // The folder must exist before LogTracer opens example.log in it; CreateDirectory does
            // nothing when it is already there.
            Directory.CreateDirectory(brand.BRAND_DataDir_Log);
            LogTracer logTracer = new LogTracer(Path.Combine(brand.BRAND_DataDir_Log, "example.log"), true, true, LogKey);
            logTracer.Trace_Start(brand.BRAND_Application + " started, language " + brand.BRAND_Lang);

            Application.EnableVisualStyles();
            Form form = BuildForm(brand, folder);
            Size screen = Monitor.GetMonitorSize();
            // The same landscape file fills both landscape arguments and the same portrait file
            // both portrait ones. The screen size comes from the monitor, so the layout follows
            // the display in use.
            Resizer resizer = new Resizer(Path.Combine(folder, "style.xml"), screen.Width, screen.Height,
                Path.Combine(folder, "landscape.xml"), Path.Combine(folder, "landscape.xml"),
                Path.Combine(folder, "portrait.xml"), Path.Combine(folder, "portrait.xml"),
                folder, logTracer, false, brand.BRAND_Lang);
            // Layout runs when the form is first on screen, as the tests also show their forms
            // before calling ResizeAllComponents; the log line records the size it ends with.
            form.Shown += delegate
            {
                resizer.ResizeAllComponents(form);
                logTracer.Trace_Information("form laid out at " + Utility.GetStringFromSize(form.Size));
            };
            form.FormClosed += delegate { logTracer.Trace_Stop("form closed"); };
            Application.Run(form);
            // Runs after Run returns, so the closing line from FormClosed is already written;
            // ControlsTests likewise stop the log before reading its file.
            logTracer.StopLog();
        }
    }
}
