using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    public static class ControlExtensions
    {
        /// <summary>
        /// A new control of the same type with the source's position, size, text, colours, font and images;
        /// null where the type cannot be made
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Control CloneControl(this Control source)
        {
            Control result;
            try
            {
                result = (Control)Activator.CreateInstance(source.GetType());
            }
            catch (MemberAccessException)
            {
                // no public constructor without parameters, or an abstract type
                return null;
            }
            catch (TargetInvocationException)
            {
                return null;
            }

            result.Bounds = source.Bounds;
            result.Text = source.Text;
            result.BackColor = source.BackColor;
            result.ForeColor = source.ForeColor;
            result.Font = source.Font;
            result.BackgroundImage = source.BackgroundImage;
            result.BackgroundImageLayout = source.BackgroundImageLayout;

            // Label, PictureBox, Button... have an image of their own
            PropertyInfo image = source.GetType().GetProperty("Image", typeof(Image));
            if (image != null && image.CanRead && image.CanWrite)
            {
                image.SetValue(result, image.GetValue(source, null), null);
            }
            return result;
        }
    }
}
