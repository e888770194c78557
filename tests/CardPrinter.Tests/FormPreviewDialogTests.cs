/*
 * Shows a FormPreviewDialog for a plain panel holding a red button, a label and a checked box. It
 * snapshots the dialog's first control while the dialog is open and checks that each child is
 * painted at its own bounds, with nothing dark elsewhere.
 */
using System.Drawing;
using System.Windows.Forms;
using CardPrinter.Preview;
using Xunit;

namespace CardPrinter.Tests
{
    public class FormPreviewDialogTests
    {
        [Fact]
        public void ShowPaintsASnapshotOfThePanelAndItsChildControls()
        {
            Panel panel = new Panel { Location = new Point(30, 40), Size = new Size(200, 120), BackColor = Color.White };
            Rectangle buttonBounds = new Rectangle(10, 10, 80, 30);
            Rectangle labelBounds = new Rectangle(10, 60, 150, 30);
            Rectangle checkBoxBounds = new Rectangle(100, 10, 20, 20);
            panel.Controls.Add(new Button { Bounds = buttonBounds, BackColor = Color.Red, Text = "" });
            panel.Controls.Add(new Label { Bounds = labelBounds, Text = "Card holder", Font = new Font("DejaVu Sans", 12f) });
            panel.Controls.Add(new CheckBox { Bounds = checkBoxBounds, Text = "", Checked = true });
            Bitmap snapshot = null;
            // This is set up before Show so the snapshot is taken from inside the open dialog;
            // closing the dialog there lets the assertions run once Show returns.
            Card.WhenOpen<FormPreviewDialog>(dialog =>
            {
                Control preview = dialog.Controls[0];
                snapshot = new Bitmap(preview.Width, preview.Height);
                preview.DrawToBitmap(snapshot, new Rectangle(Point.Empty, preview.Size));
                dialog.Close();
            });
            Point location = new Point(20, 20);
            Size size = new Size(260, 200);

            FormPreviewDialog.Show(null, panel, ref location, ref size);

            // The child bounds are used unchanged in the snapshot, so the panel's own Location of
            // (30, 40) plays no part in where its contents are drawn.
            Assert.True(Card.Count(snapshot, buttonBounds, color => color.ToArgb() == Color.Red.ToArgb()) > 1000);
            Assert.True(Card.Count(snapshot, labelBounds, Card.Dark) > 50);
            // the check mark inside the box's square, drawn 2 px in from its left and 5 px down
            Assert.True(Card.Count(snapshot, new Rectangle(checkBoxBounds.X + 2, checkBoxBounds.Y + 5, 8, 8), Card.Dark) > 10);
            Assert.Equal(0, Card.Count(snapshot, new Rectangle(0, 0, 200, 120), Card.Dark, buttonBounds, labelBounds, checkBoxBounds));
        }
    }
}
