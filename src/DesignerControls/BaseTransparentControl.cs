using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DesignerControls
{
    /// <summary>
    /// Base of the controls placed on a card side
    /// </summary>
    public class BaseTransparentControl : Control, IDesignerControl
    {
        private readonly Dictionary<string, string> printConditions = new Dictionary<string, string>();

        public BaseTransparentControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Printable = true;
        }

        public bool Printable { get; set; }

        /// <summary>
        /// Border width in pixels, 0 for none
        /// </summary>
        public int BorderWidth { get; set; }

        /// <summary>
        /// Zoom factor of the panel holding the control
        /// </summary>
        public float ZoomFactor
        {
            get
            {
                BaseWorkPanel panel = Parent as BaseWorkPanel;
                return panel != null ? panel.ZoomFactor : 1f;
            }
        }

        /// <summary>
        /// Print conditions: column name and the value that the column must hold
        /// </summary>
        public Dictionary<string, string> PrintConditions
        {
            get { return printConditions; }
        }

        /// <summary>
        /// All print conditions hold for the row; no conditions pass
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public bool PrintConditionsPass(Dictionary<string, object> dataRow)
        {
            foreach (KeyValuePair<string, string> condition in printConditions)
            {
                object value;
                if (!dataRow.TryGetValue(condition.Key, out value) || value == null || value.ToString() != condition.Value)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws a rectangular border of borderWidth in ForeColor inside the bounds
        /// </summary>
        protected void DrawBorder(Graphics g, RectangleF bounds, float borderWidth)
        {
            if (borderWidth > 0)
            {
                using (Pen pen = new Pen(ForeColor, borderWidth))
                {
                    g.DrawRectangle(pen, bounds.X + borderWidth / 2, bounds.Y + borderWidth / 2, bounds.Width - borderWidth, bounds.Height - borderWidth);
                }
            }
        }

        /// <summary>
        /// Fills a shape with BackColor and draws its border of borderWidth in ForeColor, inside the bounds
        /// </summary>
        protected void DrawShape(Graphics g, RectangleF bounds, float borderWidth, Action<GraphicsPath, RectangleF> addFigure)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                addFigure(path, RectangleF.Inflate(bounds, -borderWidth / 2, -borderWidth / 2));
                g.FillPath(brush, path);
                if (borderWidth > 0)
                {
                    using (Pen pen = new Pen(ForeColor, borderWidth))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
        }
    }
}
