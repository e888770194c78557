using System.Drawing;
using System.Drawing.Drawing2D;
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
            RectangleF bounds = new RectangleF(left, top, width, height);
            // drawn as a path: Mono's printer Graphics draws DrawString's text misplaced and too big
            using (Font font = new Font(Font.FontFamily, Font.Size * zoom, Font.Style, Font.Unit))
            using (GraphicsPath path = new GraphicsPath())
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                float emSize = font.GetHeight(g) * font.FontFamily.GetEmHeight(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
                path.AddString(Text, font.FontFamily, (int)font.Style, emSize, bounds, StringFormat.GenericDefault);
                g.FillPath(brush, path);
            }
            DrawBorder(g, bounds, borderWidth);
        }
    }
}
