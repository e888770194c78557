using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using DesignerControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CardPrinter.Tests
{
    /// <summary>
    /// Cards, rows and pixel checks shared by the tests
    /// </summary>
    internal static class Card
    {
        public static readonly Rectangle LabelBounds = new Rectangle(10, 10, 150, 24);
        public static readonly Rectangle BarCodeBounds = new Rectangle(10, 40, 120, 40);
        public static readonly Rectangle QRBounds = new Rectangle(140, 40, 60, 60);
        public static readonly Rectangle PDF417Bounds = new Rectangle(210, 40, 100, 40);
        public static readonly Rectangle ImageBounds = new Rectangle(10, 110, 60, 60);
        public static readonly Rectangle LineBounds = new Rectangle(80, 110, 100, 4);
        public static readonly Rectangle RectangleBounds = new Rectangle(80, 125, 50, 40);
        public static readonly Rectangle RoundBounds = new Rectangle(140, 125, 50, 40);
        public static readonly Rectangle EllipseBounds = new Rectangle(200, 125, 50, 40);

        public static T Add<T>(BaseWorkPanel panel, T control, Rectangle bounds) where T : Control
        {
            control.Bounds = bounds;
            panel.Controls.Add(control);
            return control;
        }

        public static T Bound<T>(T control, string filter) where T : BarCodeControl
        {
            control.DataSource = Enums.DataSources.Database;
            control.DataSourceFilter = filter;
            return control;
        }

        public static WorkPanel Panel()
        {
            return new WorkPanel { Size = new Size(323, 204), BackColor = Color.White };
        }

        /// <summary>
        /// A front with every kind of control, filled from the columns of Row()
        /// </summary>
        public static WorkPanel Front()
        {
            WorkPanel panel = Panel();
            Add(panel, new LabelControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "[NAME] [SURNAME]" }, LabelBounds);
            Add(panel, Bound(new BarCodeControl(), "[NUMBER]"), BarCodeBounds);
            Add(panel, Bound(new QRBarCodeControl(), "[NAME] [SURNAME]"), QRBounds);
            Add(panel, Bound(new PDF417BarCodeControl(), "[NUMBER];[SURNAME];[NAME]"), PDF417Bounds);
            ImageControl image = Add(panel, new ImageControl { DataSource = Enums.DataSources.Database, DataSourceFilter2 = 1 }, ImageBounds);
            image.DataSourceProperties.TBL_ImageProperties.Rows.Add(1, "PHOTO", (int)Enums.ImageColumnType.Bytes, null, false);
            Add(panel, new BevelLine(), LineBounds);
            Add(panel, new GeometricRectangle { BorderWidth = 2 }, RectangleBounds);
            Add(panel, new Round { BorderWidth = 2 }, RoundBounds);
            Add(panel, new Ellips { BorderWidth = 2 }, EllipseBounds);
            return panel;
        }

        public static Dictionary<string, object> Row()
        {
            return new Dictionary<string, object>
            {
                { "NAME", "Jana" },
                { "SURNAME", "Nováková" },
                { "NUMBER", "000123" },
                { "PHOTO", PngBytes(Color.Red) }
            };
        }

        public static byte[] PngBytes(Color color)
        {
            using (Bitmap bitmap = new Bitmap(40, 30))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(color);
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Hands the first form of type T that opens to the action, from the modal loop that shows it
        /// </summary>
        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form != null)
                {
                    Application.Idle -= idle;
                    action(form);
                }
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// Runs the test with a new folder, deleted afterwards
        /// </summary>
        public static void InTempFolder(Action<string> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                test(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        public static readonly Rectangle[] AllBounds =
        {
            LabelBounds, BarCodeBounds, QRBounds, PDF417Bounds, ImageBounds, LineBounds, RectangleBounds, RoundBounds, EllipseBounds
        };

        /// <summary>
        /// Pixels of the area that match, outside the areas left out
        /// </summary>
        public static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match, params Rectangle[] leftOut)
        {
            int count = 0;
            for (int x = area.Left; x < area.Right; x++)
            {
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    if (match(bitmap.GetPixel(x, y)) && !leftOut.Any(r => r.Contains(x, y)))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Ink of a control: the DEMO watermark over white is never darker than 191
        /// </summary>
        public static bool Dark(Color color)
        {
            return Math.Min(color.R, Math.Min(color.G, color.B)) < 128;
        }

        /// <summary>
        /// The DEMO watermark over white
        /// </summary>
        public static bool Watermark(Color color)
        {
            return color.R == 191 && color.G == 191 && color.B == 191;
        }
    }
}
