using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;

namespace DesignerControls
{
    /// <summary>
    /// A card side: the designer's controls stand on it at pixel positions scaled by ZoomFactor
    /// </summary>
    public class BaseWorkPanel : Panel
    {
        public BaseWorkPanel()
        {
            ZoomFactor = 1f;
        }

        /// <summary>
        /// Zoom of the designer, 1 = actual size
        /// </summary>
        public float ZoomFactor { get; set; }

        public Enums.OrientationTypes ControlOrientation { get; set; }

        /// <summary>
        /// The background is held in the template, not loaded from BackgroundImagePath
        /// </summary>
        public bool EmbeddedResource { get; set; }

        public string BackgroundImagePath { get; set; }

        /// <summary>
        /// Image drawn instead of the background when set
        /// </summary>
        public Image Adjusting { get; set; }

        public bool BackGroundGradient { get; set; }

        public Color GradientStartColor { get; set; }

        public Color GradientEndColor { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        /// <summary>
        /// No background image and no control but the magnetic stripe
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (BackgroundImage != null || !string.IsNullOrEmpty(BackgroundImagePath))
                {
                    return false;
                }
                foreach (Control control in Controls)
                {
                    if (!(control is MagneticPathControl))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool HasMagneticStripe()
        {
            foreach (Control control in Controls)
            {
                if (control is MagneticPathControl)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
