/*
 * Drives a PreviewDialog the way a user does, by opening tool strip menus and clicking their
 * items, and checks the bitmaps it renders and the Changed events it raises. LastRenderedBitmaps
 * holds the front at index 0 and the back at index 1, with null for a side that was not rendered.
 * Each Changed event is logged as mode, zoom and orientation, so the sequence of dialog states can
 * be compared as strings. Further tests cover held-back rendering, server mode with images from a
 * folder, a back that empties and a back without a magnetic stripe.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CardDemo;
using CardPrinter.Preview;
using DesignerControls;
using Xunit;

namespace CardPrinter.Tests
{
    public class PreviewDialogTests
    {
        /// <summary>
        /// One data row for the card's fields; the photo name refers to no file the tests create.
        /// </summary>
        private static readonly Dictionary<string, object> Row = new Dictionary<string, object>
        {
            { "NAME", "Jana" }, { "SURNAME", "Novakova" }, { "NUMBER", "4000123456789" }, { "EXPIRY", "2812" }, { "PHOTO", "none.png" }
        };

        private static PreviewDialog Open(BackWorkPanel back, List<string> changes)
        {
            PreviewDialog dialog = new PreviewDialog();
            dialog.Set(Program.CreateFront(null), back, Row);
            dialog.Mode = PreviewPanelMode.ShowFront;
            dialog.Show();
            dialog.UpdateUI();
            // Subscribed only after the first Show and UpdateUI, so the log records just the
            // changes a test makes.
            dialog.Changed += (sender, e) => changes.Add(dialog.Mode + " " + dialog.Zoom + " " + dialog.Orientation);
            return dialog;
        }

        /// <summary>
        /// Opens a tool strip button's menu, as a user does, and clicks the item
        /// </summary>
        private static ToolStripMenuItem Choose(PreviewDialog dialog, string button, string item)
        {
            ToolStrip toolStrip = (ToolStrip)dialog.Controls.Find("toolStrip", true)[0];
            ToolStripDropDownButton dropDown = (ToolStripDropDownButton)toolStrip.Items[button];
            ToolStripMenuItem menuItem = (ToolStripMenuItem)dropDown.DropDownItems[item];
            dropDown.ShowDropDown();
            menuItem.PerformClick();
            dropDown.HideDropDown();
            return menuItem;
        }

        [Fact]
        public void EachMenuItemChangesTheDialogRendersAgainAndRaisesChanged()
        {
            List<string> changes = new List<string>();
            using (PreviewDialog dialog = Open(Program.CreateBack(), changes))
            {
                Choose(dialog, "zoomButton", "toolStripMenuItem3");
                // The card is 323 pixels wide, so zoom 2 gives 323 × 2 = 646.
                Assert.Equal(646, dialog.LastRenderedBitmaps[0].Width);

                Card.WhenOpen<CustomZoomDialog>(zoomDialog =>
                {
                    zoomDialog.Zoom = 120;
                    zoomDialog.DialogResult = DialogResult.OK;
                });
                Choose(dialog, "zoomButton", "customZoomToolStripMenuItem");
                // A custom zoom of 120 becomes 1.2, and 323 × 1.2 = 387.6 is cut to 387.
                Assert.Equal(387, dialog.LastRenderedBitmaps[0].Width);

                Choose(dialog, "sideButton", "showBackMenuItem");
                Assert.Null(dialog.LastRenderedBitmaps[0]);
                Assert.NotNull(dialog.LastRenderedBitmaps[1]);

                Choose(dialog, "sideButton", "showBothMenuItem");
                // Turning the stripe on raises Changed without changing mode, zoom or orientation,
                // hence the repeated "ShowBoth 1.2 Horizontal" entry.
                Choose(dialog, "sideButton", "magneticStripToolStripMenuItem");
                Assert.True(dialog.IsMagneticStripeVisible);
                // the stripe's band is drawn across the back
                Assert.Equal(Color.Black.ToArgb(), dialog.LastRenderedBitmaps[1].GetPixel(300, 40).ToArgb());

                Choose(dialog, "orientationButton", "verticalToolStripMenuItem");

                Assert.Equal(new[]
                {
                    "ShowFront 2 Horizontal", "ShowFront 1.2 Horizontal", "ShowBack 1.2 Horizontal",
                    "ShowBoth 1.2 Horizontal", "ShowBoth 1.2 Horizontal", "ShowBoth 1.2 Vertical"
                }, changes.ToArray());
                // Changing the orientation in ShowBoth mode renders the front again.
                Assert.NotNull(dialog.LastRenderedBitmaps[0]);
            }
        }

        [Fact]
        public void DisableUpdateUIHoldsRenderingUntilEnableUpdateUI()
        {
            List<string> changes = new List<string>();
            using (PreviewDialog dialog = Open(Program.CreateBack(), changes))
            {
                Bitmap[] before = dialog.LastRenderedBitmaps;
                dialog.DisableUpdateUI();
                Choose(dialog, "zoomButton", "toolStripMenuItem3");
                // While updates are disabled, the zoom change renders nothing and the very same
                // array stays in place.
                Assert.Same(before, dialog.LastRenderedBitmaps);

                dialog.EnableUpdateUI();
                // Enabling updates again renders the pending zoom of 2.
                Assert.Equal(646, dialog.LastRenderedBitmaps[0].Width);
                // the bitmaps handed out before stay the caller's own
                Assert.Equal(242, before[0].Width);
            }
        }

        [Fact]
        public void ServerModeRendersBothSidesWhateverTheModeWithImagesFromTheFolder()
        {
            Card.InTempFolder(folder =>
            {
                File.WriteAllBytes(Path.Combine(folder, "photo.png"), Card.PngBytes(Color.Blue));
                using (PreviewDialog dialog = new PreviewDialog())
                {
                    dialog.DisableUpdateUI();
                    // Updates are disabled first, so Set and the zoom change render nothing before
                    // RenderCards does.
                    dialog.Set(Program.CreateFront("/nowhere"), Program.CreateBack(), new Dictionary<string, object>(Row) { ["PHOTO"] = "photo.png" });
                    dialog.Zoom = 1;
                    // Server mode renders both sides even though no mode was set. The blue pixel
                    // at (20, 25) shows the photo was read from the folder passed here, not from
                    // the path given to CreateFront.
                    dialog.RenderCards(true, folder);

                    Assert.NotNull(dialog.LastRenderedBitmaps[1]);
                    Assert.Equal(Color.Blue.ToArgb(), dialog.LastRenderedBitmaps[0].GetPixel(20, 25).ToArgb());
                }
            });
        }

        [Fact]
        public void TheBackFallsBackToTheFrontOnceItIsEmpty()
        {
            List<string> changes = new List<string>();
            BackWorkPanel back = Program.CreateBack();
            using (PreviewDialog dialog = Open(back, changes))
            {
                Choose(dialog, "sideButton", "showBackMenuItem");
                // The back is emptied while it is on show; choosing the horizontal orientation the
                // card already has is what makes the dialog render again.
                back.Controls.Clear();
                Choose(dialog, "orientationButton", "horizontalToolStripMenuItem");

                // With nothing left on the back, the dialog switches itself to ShowFront and
                // renders only the front.
                Assert.Equal(PreviewPanelMode.ShowFront, dialog.Mode);
                Assert.NotNull(dialog.LastRenderedBitmaps[0]);
                Assert.Null(dialog.LastRenderedBitmaps[1]);
            }
        }

        [Fact]
        public void TheMagneticStripeIsRefusedForABackWithoutOne()
        {
            List<string> changes = new List<string>();
            BackWorkPanel back = Program.CreateBack();
            back.Controls.Remove(back.Controls.OfType<MagneticPathControl>().Single());
            using (PreviewDialog dialog = Open(back, changes))
            {
                // Clicking the stripe item on a back without a MagneticPathControl leaves the item
                // disabled.
                ToolStripMenuItem item = Choose(dialog, "sideButton", "magneticStripToolStripMenuItem");

                Assert.False(item.Enabled);
                // Setting the stripe in code is refused as well, and neither attempt raises a
                // Changed event.
                Assert.False(dialog.SetMagneticStripeVisibility(true));
                Assert.False(dialog.IsMagneticStripeVisible);
                Assert.Empty(changes);
            }
        }
    }
}
