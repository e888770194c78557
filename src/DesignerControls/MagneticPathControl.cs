using System.Drawing;
using Common;

namespace DesignerControls
{
    /// <summary>
    /// The magnetic stripe's band; its Text holds the three tracks, a line each
    /// </summary>
    public class MagneticPathControl : BaseTransparentControl
    {
        public Enums.DataSources DataSource { get; set; }

        /// <summary>
        /// One text filter a track, a line each
        /// </summary>
        public string DataSourceFilter { get; set; }

        public void DrawControl(Graphics g, float left, float top, float width, float height)
        {
            g.FillRectangle(Brushes.Black, left, top, width, height);
        }
    }
}
