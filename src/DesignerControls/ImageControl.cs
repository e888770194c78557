using System.Drawing;
using Common;

namespace DesignerControls
{
    /// <summary>
    /// A picture on the card
    /// </summary>
    public class ImageControl : BaseTransparentControl
    {
        public ImageControl()
        {
            DataSourceFilter2 = -1;
            DataSourceProperties = new DataSourceProperties();
        }

        public Image Image { get; set; }

        /// <summary>
        /// Image shown instead of Image while the data source is Predefined
        /// </summary>
        public Image Adjusting { get; set; }

        public Enums.DataSources DataSource { get; set; }

        /// <summary>
        /// id of the row in DataSourceProperties.TBL_ImageProperties, -1 for none
        /// </summary>
        public int DataSourceFilter2 { get; set; }

        public DataSourceProperties DataSourceProperties { get; set; }

        /// <summary>
        /// Draws the image into the bounds; a panel of the other orientation is turned by rotateAngle
        /// onto the page, whose panel size is panelWidth x panelHeight
        /// </summary>
        public void DrawControl(Graphics g, bool printing, bool selected, RectangleF bounds, float borderWidth, float rotateAngle,
            float panelWidth, float panelHeight)
        {
            Image image = (Adjusting != null && DataSource == Enums.DataSources.Predefined) ? Adjusting : Image;
            g.ResetTransform();
            if (rotateAngle != 0f)
            {
                g.RotateTransform(rotateAngle);
                if (rotateAngle > 0f)
                {
                    g.TranslateTransform(0f, -panelHeight);
                }
                else
                {
                    g.TranslateTransform(-panelWidth, 0f);
                }
            }
            if (image != null)
            {
                g.DrawImage(image, bounds);
            }
            DrawBorder(g, bounds, borderWidth);
            g.ResetTransform();
        }
    }
}
