using static Common.Enums;
using Common.Licensing;
using DesignerControls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using CardPrinter.Properties;
using System.Windows.Forms;

namespace CardPrinter
{
	public class ControlsPainter
	{
		private ControlsPainter()
		{
		}

		public static void DrawFrontPanel(Graphics g, BaseWorkPanel panel, float zoom, OrientationTypes previewOrientation)
		{
			float width = panel.Width * zoom / panel.ZoomFactor;
			float height = panel.Height * zoom / panel.ZoomFactor;
			float height2 = panel.Height;
			float width2 = panel.Width;
			g.InterpolationMode = InterpolationMode.High;
			g.SmoothingMode = SmoothingMode.HighQuality;
			using (Graphics graphics = panel.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[2]
				{
					new PointF(width, height),
					new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				width2 = points[1].X;
				height2 = points[1].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}
			RectangleF rectangleF = new RectangleF(new PointF(0f, 0f), new SizeF(width, height));
			if (panel.Adjusting != null)
			{
				g.DrawImage(panel.Adjusting, rectangleF);
			}
			else if (panel.BackgroundImage != null)
			{
				g.DrawImage(panel.BackgroundImage, rectangleF);
			}
			else
			{
				if (panel.BackGroundGradient)
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(rectangleF, panel.GradientStartColor, panel.GradientEndColor, panel.GradientMode))
					{
						g.FillRectangle(brush, rectangleF);
					}
				}
				else
				{
					g.FillRectangle(new SolidBrush(panel.BackColor), rectangleF);
				}
			}

			if (!LicenseManager.Current.Validate())
			{
				string s = "DEMO";
				using (Font font = new Font("Arial", 70f * zoom, FontStyle.Bold))
				{
					using (SolidBrush brush2 = new SolidBrush(Color.FromArgb(64, Color.Black)))
					{
						StringFormat format = new StringFormat
						{
							LineAlignment = StringAlignment.Center,
							Alignment = StringAlignment.Center
						};
						Size size = g.MeasureString(s, font).ToSize();
						if (panel.ControlOrientation == OrientationTypes.Vertical)
						{
							float height3 = rectangleF.Height;
							rectangleF.Height = rectangleF.Width;
							rectangleF.Width = height3;
							g.RotateTransform(90f);
							g.TranslateTransform(0f, 0f - width2 * zoom);
						}
						float num3 = (float)(57.29577951308232 * Math.Atan(rectangleF.Height / rectangleF.Width));
						Matrix transform = g.Transform;
						transform.RotateAt(num3, rectangleF.Location);
						double num4 = num3 / 180f * Math.PI;
						transform.Translate((float)(((double)(0f - rectangleF.Width) + (double)rectangleF.Height * Math.Sin(num4) + (double)rectangleF.Width * Math.Cos(num4)) / 2.0), (float)(((double)(size.Height / 4) - (double)rectangleF.Height + (double)rectangleF.Height * Math.Cos(num4) - (double)rectangleF.Width * Math.Sin(num4)) / 2.0));
						g.Transform = transform;
						g.DrawString(s, font, brush2, rectangleF, format);
					}
				}
			}
			g.ResetTransform();
		}

		public static void DrawLabelControl(Graphics g, LabelControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float width = (float)cntr.Width*zoom / cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / cntr.ZoomFactor;
			float left = (float)cntr.Location.X*zoom / cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / cntr.ZoomFactor;
			float borderWidth = (float)cntr.BorderWidth*zoom / cntr.ZoomFactor;
			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(left, top),
						new PointF(width, height),
						new PointF(borderWidth, borderWidth),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				left = points[0].X;
				top = points[0].Y;
				width = points[1].X;
				height = points[1].Y;
				borderWidth = points[2].X;
				width2 = points[3].X;
				height2 = points[3].Y;
			}
			g.ResetTransform();

			float rotateAngle = 0f;
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					rotateAngle = 90f;
					g.RotateTransform(rotateAngle);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					rotateAngle = -90f;
					g.RotateTransform(rotateAngle);
					g.TranslateTransform(0f - width2, 0f);
				}
			}

			cntr.DrawControlText(g, true, left, top, width, height, zoom, borderWidth, rotateAngle, width2, height2);
			g.ResetTransform();
		}

		public static void DrawImageControl(Graphics g, ImageControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			try
			{
				Common.Logger.Instance.Debug("DrawImageControl: BEGIN");
				Image image = (cntr.Adjusting != null && (cntr.DataSource == Common.Enums.DataSources.Predefined)) ? cntr.Adjusting : cntr.Image;
				if (image == null)
				{
					cntr.Image = null;
				}

				if (image != null)
				{

					float width = (float)cntr.Width*zoom / cntr.ZoomFactor;
					float height = (float)cntr.Height*zoom / cntr.ZoomFactor;
					float left = (float)cntr.Location.X*zoom / cntr.ZoomFactor;
					float top = (float)cntr.Location.Y*zoom / cntr.ZoomFactor;
					float borderWidth = (float)cntr.BorderWidth*zoom / cntr.ZoomFactor;
					float height2 = (float)panel.Height;
					float width2 = (float)panel.Width;

					using (Graphics graphics = cntr.CreateGraphics())
					{
						graphics.PageUnit = GraphicsUnit.Millimeter;
						PointF[] points = new PointF[4]
						{
							new PointF(left, top),
							new PointF(width, height),
							new PointF(borderWidth, borderWidth),
							new PointF(width2, height2)
						};
						graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
						left = points[0].X;
						top = points[0].Y;
						width = points[1].X;
						height = points[1].Y;
						borderWidth = points[2].X;
						width2 = points[3].X;
						height2 = points[3].Y;
					}
					float rotateAngle = 0f;
					if (panel.ControlOrientation != previewOrientation)
					{
						if (panel.ControlOrientation == OrientationTypes.Horizontal)
						{
							rotateAngle = 90f;
							
						}
						else
						{
							rotateAngle = -90f;

						}
						
					}
					else
					{
						width2 = 0f;
						height2 = 0f;
					}
					cntr.DrawControl(g, true, false, new RectangleF(left, top, width, height), borderWidth, rotateAngle, width2, height2);
					Common.Logger.Instance.Debug("DrawImageControl: END");
				}
			}
			catch (Exception ex)
			{
				Common.Logger.Instance.Error("DrawImageControl failed with error: " + ex.ToString());
			}
		}

		public static void DrawLineControl(Graphics g, BevelLine bevelLine, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)bevelLine.Location.X*zoom / bevelLine.ZoomFactor;
			float top = (float)bevelLine.Location.Y*zoom / bevelLine.ZoomFactor;
			float width = (float)bevelLine.Width*zoom / bevelLine.ZoomFactor;
			float height = (float)bevelLine.Height*zoom / bevelLine.ZoomFactor;

			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = bevelLine.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				width2 = points[2].X;
				height2 = points[2].Y;
			}
			
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}

			bevelLine.DrawControl(g, new RectangleF(left, top, width, height));
			g.ResetTransform();
		}

		public static void DrawBarCodeControl(Graphics g, BarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;

			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				width2 = points[2].X;
				height2 = points[2].Y;
			}

			if (cntr.DataToEncode != null)
			{
				lock (cntr.Picture)
				{
					using (Image image = (Image)cntr.Picture.Clone())
					{
						g.ResetTransform();
						if (panel.ControlOrientation != previewOrientation)
						{
							if (panel.ControlOrientation == OrientationTypes.Horizontal)
							{
								g.RotateTransform(90f);
								g.TranslateTransform(0f, 0f - height2);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(0f - width2, 0f);
							}
						}
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		public static void DrawQRBarCodeControl(Graphics g, QRBarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;

			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				width2 = points[2].X;
				height2 = points[2].Y;
			}
			
			if (cntr.DataToEncode != null)
			{
				lock (cntr.Picture)
				{
					using (Image image = (Image)cntr.Picture.Clone())
					{
						g.ResetTransform();
						if (panel.ControlOrientation != previewOrientation)
						{
							if (panel.ControlOrientation == OrientationTypes.Horizontal)
							{
								g.RotateTransform(90f);
								g.TranslateTransform(0f, 0f - height2);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(0f - width2, 0f);
							}
						}
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		public static void DrawPDF417BarCodeControl(Graphics g, PDF417BarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;

			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				width2 = points[2].X;
				height2 = points[2].Y;
			}
			
			if (cntr.DataToEncode != null)
			{
				lock (cntr.Picture)
				{
					using (Image image = (Image)cntr.Picture.Clone())
					{
						g.ResetTransform();
						if (panel.ControlOrientation != previewOrientation)
						{
							if (panel.ControlOrientation == OrientationTypes.Horizontal)
							{
								g.RotateTransform(90f);
								g.TranslateTransform(0f, 0f - height2);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(0f - width2, 0f);
							}
						}
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		public static void DrawRoundControl(Graphics g, Round cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;

			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				width2 = points[3].X;
				height2 = points[3].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		public static void DrawRectangleControl(Graphics g, GeometricRectangle cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;
			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				width2 = points[3].X;
				height2 = points[3].Y;
			}
			
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		public static void DrawEllipseControl(Graphics g, Ellips cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / (float)cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / (float)cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / (float)cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / (float)cntr.ZoomFactor;
			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				width2 = points[3].X;
				height2 = points[3].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		public static void DrawMagenticPathControl(Graphics g, MagneticPathControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = (float)cntr.Location.X*zoom / cntr.ZoomFactor;
			float top = (float)cntr.Location.Y*zoom / cntr.ZoomFactor;
			float width = (float)cntr.Width*zoom / cntr.ZoomFactor;
			float height = (float)cntr.Height*zoom / cntr.ZoomFactor;

			
			float height2 = (float)panel.Height;
			float width2 = (float)panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(width2, height2)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				width2 = points[2].X;
				height2 = points[2].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, 0f - height2);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(0f - width2, 0f);
				}
			}
			cntr.DrawControl(g, left, top, width, height);
			g.ResetTransform();
		}
	}
}
