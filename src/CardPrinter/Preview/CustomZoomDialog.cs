/*
 * Shows a small fixed dialog that asks for a zoom percentage from 1 to 1000, with OK and Cancel
 * buttons. A caller sets Zoom, shows the dialog modally and reads Zoom back once it closes with
 * OK. Enter and Escape act as OK and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

namespace CardPrinter.Preview
{
    /// <summary>
    /// Asks for a zoom in percent
    /// </summary>
    public class CustomZoomDialog : Form
    {
        private readonly NumericUpDown zoomUpDown = new NumericUpDown();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        public CustomZoomDialog()
        {
            Label zoomLabel = new Label();
            zoomLabel.Text = "Zoom (%):";
            zoomLabel.SetBounds(12, 15, 60, 20);

            this.zoomUpDown.Minimum = 1;
            this.zoomUpDown.Maximum = 1000;
            this.zoomUpDown.SetBounds(78, 12, 80, 20);

            this.okButton.Text = "OK";
            // Giving each button a DialogResult closes a modal dialog with that result, without a
            // click handler.
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.SetBounds(12, 45, 70, 23);

            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(88, 45, 70, 23);

            this.Controls.AddRange(new Control[] { zoomLabel, this.zoomUpDown, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(172, 80);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = "Custom Zoom";
        }

        /// <summary>
        /// Zoom in percent
        /// </summary>
        public int Zoom
        {
            // No decimal places are set, so the cast to int drops nothing the user could type.
            get { return (int)this.zoomUpDown.Value; }
            // Clamping keeps NumericUpDown from throwing on out-of-range values: 0 becomes 1 and
            // 5000 becomes 1000.
            set { this.zoomUpDown.Value = Math.Max(this.zoomUpDown.Minimum, Math.Min(this.zoomUpDown.Maximum, value)); }
        }
    }
}
