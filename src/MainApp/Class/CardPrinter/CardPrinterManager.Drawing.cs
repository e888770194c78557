/*
 * Paints one card side onto the manager's Graphics g. It first decides g's page unit by testing
 * the panel's own Graphics, then lets ControlsPainter draw the panel background, and then sends
 * each visible, printable designer control to the ControlsPainter method for its type. The result
 * tells the caller whether a panel was there to draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DesignerControls;

namespace CardPrinter
{
    public partial class CardPrinterManager
    {
        /// <summary>
        /// Отрисовка панели и её элементов, от заднего к переднему
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="zoom"></param>
        /// <returns>false, если панели нет</returns>
        private bool DrawPanel(BaseWorkPanel panel, float zoom)
        {
            // A missing side draws nothing and returns false.
            if (panel == null)
                return false;

            // ControlsPainter hands millimetres where the panel's Graphics converts pixels to them;
            // where it cannot (libgdiplus), the values stay pixels and g keeps its own unit
            using (Graphics graphics = panel.CreateGraphics())
            {
                // The panel's bottom-right corner is converted from device pixels to millimetres.
                // At 96 dpi, a width of 323 becomes about 85.5, which differs from 323, so g
                // switches to millimetres. An unchanged value means the conversion did nothing.
                graphics.PageUnit = GraphicsUnit.Millimeter;
                PointF[] points = new PointF[] { new PointF(panel.Width, panel.Height) };
                graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
                if (points[0].X != panel.Width)
                    g.PageUnit = GraphicsUnit.Millimeter;
            }

            ControlsPainter.DrawFrontPanel(g, panel, zoom, PreviewOrientation);

            // The loop runs from the last index to the first. Controls earlier in the collection
            // therefore paint over later ones, and in CreateFront the first-added label is drawn
            // last.
            for (int i = panel.Controls.Count - 1; i >= 0; i--)
            {
                Control control = panel.Controls[i];
                IDesignerControl designerControl = control as IDesignerControl;
                // Child controls that are not designer controls are skipped, as are hidden ones
                // and ones marked not printable.
                if (!control.Visible || designerControl == null || !designerControl.Printable)
                    continue;

                // QR and PDF417 are tested before BarCodeControl because both derive from it;
                // otherwise they would be drawn as linear codes. The magnetic stripe is drawn only
                // when ForcePrintMagneticStripe is set, and a control that matches no branch is
                // left out.
                if (control is LabelControl)
                    ControlsPainter.DrawLabelControl(g, (LabelControl)control, zoom, panel, PreviewOrientation);
                else if (control is ImageControl)
                    ControlsPainter.DrawImageControl(g, (ImageControl)control, zoom, panel, PreviewOrientation);
                else if (control is BevelLine)
                    ControlsPainter.DrawLineControl(g, (BevelLine)control, zoom, panel, PreviewOrientation);
                else if (control is QRBarCodeControl)
                    ControlsPainter.DrawQRBarCodeControl(g, (QRBarCodeControl)control, zoom, panel, PreviewOrientation);
                else if (control is PDF417BarCodeControl)
                    ControlsPainter.DrawPDF417BarCodeControl(g, (PDF417BarCodeControl)control, zoom, panel, PreviewOrientation);
                else if (control is BarCodeControl)
                    ControlsPainter.DrawBarCodeControl(g, (BarCodeControl)control, zoom, panel, PreviewOrientation);
                else if (control is Round)
                    ControlsPainter.DrawRoundControl(g, (Round)control, zoom, panel, PreviewOrientation);
                else if (control is GeometricRectangle)
                    ControlsPainter.DrawRectangleControl(g, (GeometricRectangle)control, zoom, panel, PreviewOrientation);
                else if (control is Ellips)
                    ControlsPainter.DrawEllipseControl(g, (Ellips)control, zoom, panel, PreviewOrientation);
                else if (control is MagneticPathControl && ForcePrintMagneticStripe)
                    ControlsPainter.DrawMagenticPathControl(g, (MagneticPathControl)control, zoom, panel, PreviewOrientation);
            }

            return true;
        }
    }
}
