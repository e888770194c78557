/*
 * Paints a cached snapshot of the assigned Panel. On a paint with no cache, it builds a copy of
 * the panel and its children using CloneControl, sizes the copy to fit both this control and every
 * child, and draws the copy and then each child into a bitmap. Setting Panel or resizing disposes
 * the bitmap, so the next paint rebuilds it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;

namespace CardPrinter.Preview
{
    public class FormPreviewPanel : Control
    {
        private Bitmap bitmap;
        private Panel panel;

        public FormPreviewPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | 
                ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Panel Panel
        {
            get { return panel; }
            set
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }

                panel = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Left empty so the background is not erased before the bitmap is drawn. The bitmap is at
        /// least as large as the control, so it covers the whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (bitmap == null)
            {
                using (Panel cloned = ClonePanel(panel))
                {
                    bitmap = new Bitmap(cloned.Width, cloned.Height);
                    cloned.DrawToBitmap(bitmap, new Rectangle(0, 0, cloned.Width, cloned.Height));

                    // Children are drawn from the last index to the first, so index 0 ends up on
                    // top, matching WinForms z-order.
                    for (int i = cloned.Controls.Count - 1; i >= 0; i--)
                    {
                        Control control = cloned.Controls[i];
                        control.DrawToBitmap(bitmap, control.Bounds);
                    }
                }
            }

            e.Graphics.DrawImage(bitmap, 0, 0);
        }

        private Panel ClonePanel(Panel panel)
        {
            Panel result = (Panel)panel.CloneControl();
            // Starts from this control's size and grows to fit each child. For example, a 300x200
            // control with a child at Left 250, Width 100 gives a width of 350.
            int width = Width;
            int height = Height;

            foreach (Control control in panel.Controls)
            {
                Control clonedControl = control.CloneControl();
                // A child whose CloneControl result is null is left out of both the preview and
                // the size calculation.
                if (clonedControl != null)
                {
                    int right = clonedControl.Left + clonedControl.Width;
                    int bottom = clonedControl.Top + clonedControl.Height;

                    width = Math.Max(width, right);
                    height = Math.Max(height, bottom);

                    result.Controls.Add(clonedControl);
                }
            }

            result.Width = width;
            result.Height = height;

            return result;
        }
    }
}
