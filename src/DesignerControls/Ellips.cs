/*
 * Draws an ellipse that fills the given rectangle with BackColor and strokes its border in
 * ForeColor, through the base class's shared shape routine.
 */
using System.Drawing;

namespace DesignerControls
{
    public class Ellips : BaseTransparentControl
    {
        public void DrawControl(Graphics g, bool printing, float left, float top, float width, float height, float borderWidth)
        {
            DrawShape(g, new RectangleF(left, top, width, height), borderWidth, (path, bounds) => path.AddEllipse(bounds));
        }
    }
}
