/*
 * Shows a panel in a modal preview window filled by a docked preview panel. Show opens the dialog
 * at the caller's stored position and size, then writes the final values back through the ref
 * parameters, so the next call reopens where the window was left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CardPrinter.Preview
{
    public partial class FormPreviewDialog : Form
    {
        private readonly FormPreviewPanel previewPanel = new FormPreviewPanel();

        public FormPreviewDialog()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, true);
            InitializeComponent();

            Controls.Add(previewPanel);
            previewPanel.Dock = DockStyle.Fill;
        }

        public Panel Panel
        {
            // Forwards to the inner preview panel; the dialog keeps no panel reference of its own.
            get { return previewPanel.Panel; }
            set { previewPanel.Panel = value; }
        }

        public static void Show(Form parent, Panel control, ref Point startupPosition, ref Size windowSize)
        {
            using (FormPreviewDialog f = new FormPreviewDialog())
            {
                f.Location = startupPosition;
                f.Size = windowSize;
                f.Panel = control;

                f.ShowDialog(parent);

                // These values are read after ShowDialog returns but before the using block
                // disposes the form.
                startupPosition = f.Location;
                windowSize = f.Size;
            }
        }
    }
}
