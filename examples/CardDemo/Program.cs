/*
 * Runs a demo of the card printing library. It reads the command line into a sample data row and
 * options, builds a front and a back card panel, and then does one of four things: shows a form
 * preview, saves both sides as PNG files, prints them, or opens the interactive preview dialog.
 * The modes are checked in the order --form, --save, --print, and the first one set wins; the
 * preview dialog is the default. CreateFront and CreateBack place their controls through Add and
 * bind each one to row columns named in square brackets in its filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using CardPrinter;
using CardPrinter.Preview;
using Common;
using DesignerControls;

namespace CardDemo
{
    /// <summary>
    /// Example host of the card printing library: it does the card designer's part and no more.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to standard error whenever an argument is not understood; Main then returns exit
        /// code 2.
        /// </summary>
        private const string Usage = "CardDemo.exe [Column=Value ...] [--images DIR] [--save DIR | --print | --form]";

        [STAThread]
        public static int Main(string[] args)
        {
            // Default row whose keys match the bracketed names in the controls' filters. A
            // Column=Value argument replaces a key or adds a new one, so NAME=Petr makes the front
            // label's "[NAME] [SURNAME]" read "Petr Novakova".
            Dictionary<string, object> dataRow = new Dictionary<string, object>
            {
                { "NAME", "Jana" },
                { "SURNAME", "Novakova" },
                { "NUMBER", "4000123456789" },
                { "EXPIRY", "2812" },
                { "PHOTO", "photo.png" }
            };
            string imagesDirPath = null;
            string saveDirPath = null;
            bool print = false;
            bool form = false;

            for (int i = 0; i < args.Length; i++)
            {
                // An option that takes a value uses the next argument only when there is one. A
                // trailing "--images" has no '=', so it falls through to the usage branch.
                if (args[i] == "--images" && i + 1 < args.Length)
                    imagesDirPath = args[++i];
                else if (args[i] == "--save" && i + 1 < args.Length)
                    saveDirPath = args[++i];
                else if (args[i] == "--print")
                    print = true;
                else if (args[i] == "--form")
                    form = true;
                else if (args[i].IndexOf('=') > 0)
                    dataRow[args[i].Substring(0, args[i].IndexOf('='))] = args[i].Substring(args[i].IndexOf('=') + 1);
                else
                {
                    // Any other argument ends the run. This includes one that starts with '=',
                    // such as "=x", whose '=' is at index 0 and so does not count as Column=Value.
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            // --form takes precedence over every other option and needs no card panels or data
            // row.
            if (form)
            {
                ShowForm();
                return 0;
            }

            WorkPanel front = CreateFront(imagesDirPath);
            BackWorkPanel back = CreateBack();

            if (saveDirPath != null)
            {
                Directory.CreateDirectory(saveDirPath);
                using (PreviewDialog dialog = new PreviewDialog())
                {
                    // The dialog is never shown in this branch; it only renders both sides at zoom
                    // 1 into LastRenderedBitmaps, where index 0 is saved as the front and index 1
                    // as the back.
                    dialog.DisableUpdateUI();
                    dialog.Set(front, back, dataRow);
                    dialog.Zoom = 1;
                    dialog.RenderCards(true, imagesDirPath);
                    dialog.LastRenderedBitmaps[0].Save(Path.Combine(saveDirPath, "front.png"), ImageFormat.Png);
                    dialog.LastRenderedBitmaps[1].Save(Path.Combine(saveDirPath, "back.png"), ImageFormat.Png);
                }
                Console.WriteLine("Saved front.png and back.png in " + saveDirPath);
                return 0;
            }

            if (print)
            {
                // Without the preview dialog, the row's values are loaded into the controls of
                // both panels here, before any page is drawn.
                CardDataLoader loader = new CardDataLoader(false);
                loader.LoadCardData(front, dataRow, imagesDirPath);
                loader.LoadCardData(back, dataRow, imagesDirPath);
                using (PrintDocument document = new PrintDocument())
                {
                    // NUMBER is always present because the default row has it and arguments can
                    // only replace it.
                    document.DocumentName = "Card " + dataRow["NUMBER"];
                    Print(document, front, back);
                    Console.WriteLine("Printed on " + document.PrinterSettings.PrinterName);
                }
                return 0;
            }

            // Default mode: the preview shows both sides and runs as the application's main window
            // until it is closed.
            using (PreviewDialog dialog = new PreviewDialog())
            {
                dialog.Set(front, back, dataRow);
                dialog.Mode = PreviewPanelMode.ShowBoth;
                dialog.UpdateUI(false, imagesDirPath);
                Application.Run(dialog);
            }
            return 0;
        }

        /// <summary>
        /// Prints the front on the first page and the back on a second one where it has something to print
        /// </summary>
        public static void Print(PrintDocument document, WorkPanel front, BackWorkPanel back)
        {
            // backPage outlives each PrintPage call through the closure. The first call draws the
            // front and sets it when the back has printable controls, which asks for a second
            // page. The second call draws the back and leaves HasMorePages false, which ends the
            // job.
            bool backPage = false;
            document.PrintPage += (sender, e) =>
            {
                // A new manager is built for every page from that page's event arguments, and both
                // sides are added to it each time.
                CardPrinterManager manager = new CardPrinterManager(e);
                manager.AddFrontControl(front);
                manager.AddBackControl(back);
                if (backPage)
                {
                    manager.GenerateBackSide(1f);
                }
                else
                {
                    manager.GenerateFrontSide(1f);
                    e.HasMorePages = backPage = manager.IsBackSideHasePrintControls;
                }
            };
            document.Print();
        }

        /// <summary>
        /// Sets the bounds in panel pixels and returns the control with its own type, so a caller
        /// can keep configuring it, as the photo's image row is added after the control is placed.
        /// </summary>
        private static T Add<T>(BaseWorkPanel panel, T control, int left, int top, int width, int height) where T : Control
        {
            control.SetBounds(left, top, width, height);
            panel.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Front of an ID card, 85.6 x 54 mm at 96 dpi
        /// </summary>
        public static WorkPanel CreateFront(string imagesDirPath)
        {
            // 85.6 mm / 25.4 × 96 ≈ 323 pixels and 54 mm / 25.4 × 96 ≈ 204 pixels give the card
            // size at 96 dpi.
            WorkPanel front = new WorkPanel
            {
                Size = new Size(323, 204),
                BackGroundGradient = true,
                GradientStartColor = Color.LightSteelBlue,
                GradientEndColor = Color.White,
                GradientMode = LinearGradientMode.Vertical
            };
            Add(front, new LabelControl { Name = "holder", DataSource = Enums.DataSources.Database, DataSourceFilter = "[NAME] [SURNAME]", Font = new Font("DejaVu Sans", 12f, FontStyle.Bold) }, 110, 20, 200, 24);
            // DataSourceFilter2 = 1 points the image at the TBL_ImageProperties row with id 1,
            // which the next line adds.
            ImageControl photo = Add(front, new ImageControl { Name = "photo", DataSource = Enums.DataSources.Database, DataSourceFilter2 = 1, BorderWidth = 1 }, 15, 20, 80, 100);
            // Row values: id 1, the PHOTO column, which holds a file path, the folder given by
            // --images or the current directory ".", and false for "not a full path".
            photo.DataSourceProperties.TBL_ImageProperties.Rows.Add(1, "PHOTO", (int)Enums.ImageColumnType.PathString, imagesDirPath ?? ".", false);
            Add(front, new BevelLine { ForeColor = Color.SteelBlue }, 110, 50, 200, 3);
            Add(front, new BarCodeControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "[NUMBER]" }, 110, 140, 190, 45);
            Add(front, new QRBarCodeControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "[NAME] [SURNAME] [NUMBER]" }, 230, 60, 70, 70);
            Add(front, new Ellips { BorderWidth = 3, ForeColor = Color.SteelBlue }, 15, 135, 50, 50);
            return front;
        }

        /// <summary>
        /// Back of the card with its magnetic stripe
        /// </summary>
        public static BackWorkPanel CreateBack()
        {
            BackWorkPanel back = new BackWorkPanel { Size = new Size(323, 204), BackColor = Color.White };
            // The filter's three lines become tracks 1, 2 and 3. With the default row, track 2
            // reads ";4000123456789=2812?". The stripe spans the full 323-pixel width.
            Add(back, new MagneticPathControl
            {
                DataSource = Enums.DataSources.Database,
                DataSourceFilter = "%B[NUMBER]^[SURNAME]/[NAME]^[EXPIRY]?\n;[NUMBER]=[EXPIRY]?\n;[NUMBER]?"
            }, 0, 15, 323, 45);
            Add(back, new LabelControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "Card number [NUMBER]" }, 15, 75, 290, 20);
            Add(back, new PDF417BarCodeControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "[NUMBER];[SURNAME];[NAME]" }, 15, 110, 290, 70);
            return back;
        }

        /// <summary>
        /// The form preview of a plain panel holding a few WinForms controls
        /// </summary>
        private static void ShowForm()
        {
            Panel panel = new Panel { Size = new Size(300, 160), BackColor = Color.White };
            panel.Controls.Add(new Label { Text = "Card holder", Location = new Point(10, 12), AutoSize = true });
            panel.Controls.Add(new TextBox { Text = "Jana Novakova", Location = new Point(100, 10), Width = 180 });
            panel.Controls.Add(new CheckBox { Text = "Print the back", Location = new Point(10, 45), Width = 200, Checked = true });
            panel.Controls.Add(new Button { Text = "Print", Location = new Point(10, 80), Size = new Size(90, 28), BackColor = Color.SteelBlue, ForeColor = Color.White });

            // Location and size are passed by ref; this demo does not read them afterwards.
            Point location = new Point(50, 50);
            Size size = new Size(340, 220);
            FormPreviewDialog.Show(null, panel, ref location, ref size);
        }
    }
}
