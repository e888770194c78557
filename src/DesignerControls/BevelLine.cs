using System.Drawing;

namespace DesignerControls
{
    /// <summary>
    /// A line as thick as the control
    /// </summary>
    public class BevelLine : BaseTransparentControl
    {
        public void DrawControl(Graphics g, RectangleF bounds)
        {
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                g.FillRectangle(brush, bounds);
            }
        }
    }
}
