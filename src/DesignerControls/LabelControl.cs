using System.Drawing;
using Common;

namespace DesignerControls
{
    /// <summary>
    /// Text on the card
    /// </summary>
    public class LabelControl : BaseTransparentControl
    {
        public Enums.DataSources DataSource { get; set; }

        /// <summary>
        /// Text with the names of the row's columns in square brackets
        /// </summary>
        public string DataSourceFilter { get; set; }

        /// <summary>
        /// Draws the text in the control's font scaled by zoom, and its border; the bounds are in the units
        /// of g, which the caller has already rotated onto the page
        /// </summary>
        public void DrawControlText(Graphics g, bool printing, float left, float top, float width, float height, float zoom,
            float borderWidth, float rotateAngle, float panelWidth, float panelHeight)
        {
            using (Font font = new Font(Font.FontFamily, Font.Size * zoom, Font.Style, Font.Unit))
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                g.DrawString(Text, font, brush, new RectangleF(left, top, width, height));
            }
            if (borderWidth > 0)
            {
                using (Pen pen = new Pen(ForeColor, borderWidth))
                {
                    g.DrawRectangle(pen, left + borderWidth / 2, top + borderWidth / 2, width - borderWidth, height - borderWidth);
                }
            }
        }
    }
}
