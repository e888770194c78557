/*
 * Prints a demo card through a preview print controller so each printed page comes back as an
 * image, then checks where dark label pixels land. On a portrait page the horizontal 323 by 204
 * front is turned a quarter turn, while on a landscape page it stays as it is. A back page is
 * added only when the back has something to print. The last test asks a CardPrinterManager
 * directly which back controls count as printable.
 */
using System.Drawing;
using System.Drawing.Printing;
using CardDemo;
using Common;
using DesignerControls;
using Xunit;

namespace CardPrinter.Tests
{
    public class CardPrinterManagerTests
    {
        private static readonly Rectangle LabelBounds = new Rectangle(10, 10, 150, 24);

        /// <summary>
        /// Prints the card as the example host does, into page images
        /// </summary>
        private static PreviewPageInfo[] Print(WorkPanel front, BackWorkPanel back, bool landscape)
        {
            using (PrintDocument document = new PrintDocument())
            {
                // The preview controller keeps the pages in memory as images, so
                // GetPreviewPageInfo can return them after Program.Print has finished.
                PreviewPrintController controller = new PreviewPrintController();
                document.PrintController = controller;
                document.DefaultPageSettings.Landscape = landscape;
                Program.Print(document, front, back);
                return controller.GetPreviewPageInfo();
            }
        }

        private static WorkPanel Front()
        {
            WorkPanel front = Card.Panel();
            Card.Add(front, new LabelControl { Text = "Front", Font = new Font("DejaVu Sans", 14f) }, LabelBounds);
            return front;
        }

        private static BackWorkPanel Back()
        {
            // A blank back of the card's size; with no controls and no image it yields no back
            // page, as the single-page print at the end of the first test shows.
            return new BackWorkPanel { Size = new Size(323, 204), BackColor = Color.White };
        }

        [Fact]
        public void PrintsTheFrontRotatedOntoAPortraitPageAndTheBackOnlyWhereItHasPrintControls()
        {
            BackWorkPanel back = Back();
            Card.Add(back, new LabelControl { Text = "Back" }, LabelBounds);

            PreviewPageInfo[] pages = Print(Front(), back, false);

            Assert.Equal(2, pages.Length);
            // a horizontal card turned by 90 degrees: (x, y) stands at (height - y, x)
            Rectangle rotated = new Rectangle(204 - LabelBounds.Bottom, LabelBounds.Left, LabelBounds.Height, LabelBounds.Width);
            // The label's bottom is at 34, so it lands at x = 204 - 34 = 170, y = 10, sized 24 by
            // 150.
            Assert.True(Card.Count((Bitmap)pages[0].Image, rotated, Card.Dark) > 20);
            // No dark pixels may remain at the label's unturned place, apart from where the turned
            // label overlaps it.
            Assert.Equal(0, Card.Count((Bitmap)pages[0].Image, LabelBounds, Card.Dark, rotated));
            Assert.Single(Print(Front(), Back(), false));
        }

        [Fact]
        public void TheBackHasPrintControlsWithABackgroundImageOrAPrintableControlOnly()
        {
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                CardPrinterManager manager = new CardPrinterManager(g, Enums.OrientationTypes.Horizontal);
                BackWorkPanel back = Back();
                manager.AddBackControl(back);
                Ellips hidden = Card.Add(back, new Ellips { Printable = false }, LabelBounds);
                Card.Add(back, new MagneticPathControl(), LabelBounds);
                // A non-printable ellipse and a magnetic path do not count; the ellipse was added
                // after AddBackControl, so the manager reads the panel's controls when asked.
                Assert.False(manager.IsBackSideHasePrintControls);

                hidden.Printable = true;
                Assert.True(manager.IsBackSideHasePrintControls);

                BackWorkPanel background = Back();
                background.BackgroundImage = new Bitmap(4, 4);
                manager.AddBackControl(background);
                Assert.True(manager.IsBackSideHasePrintControls);
            }
        }

        [Fact]
        public void ALandscapePageTakesAHorizontalCardAsItIs()
        {
            PreviewPageInfo[] pages = Print(Front(), Back(), true);

            Rectangle rotated = new Rectangle(204 - LabelBounds.Bottom, LabelBounds.Left, LabelBounds.Height, LabelBounds.Width);
            Assert.True(Card.Count((Bitmap)pages[0].Image, LabelBounds, Card.Dark) > 20);
            Assert.Equal(0, Card.Count((Bitmap)pages[0].Image, rotated, Card.Dark, LabelBounds));
        }
    }
}
