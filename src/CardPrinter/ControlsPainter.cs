/*
 * Renders a card layout's background and each kind of designer control onto a caller-supplied
 * Graphics. Each static method first scales the control's stored geometry by zoom divided by the
 * control's ZoomFactor. It then converts those values from device pixels to millimeters through a
 * temporary Graphics made on the control. When the panel's orientation differs from the preview
 * orientation, it rotates the target Graphics by plus or minus 90 degrees and shifts it by the
 * converted panel extent, then draws or delegates to the control. Every method that sets a
 * transform resets it before returning, so controls can be drawn one after another on the same
 * Graphics.
 */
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
	/// <summary>
	/// Holds only static drawing helpers; the target Graphics is the only state they share.
	/// </summary>
	public class ControlsPainter
	{
		/// <summary>
		/// Private so the class cannot be instantiated.
		/// </summary>
		private ControlsPainter()
		{
		}

		/// <summary>
		/// Paints the card background with the first of these that is set: the panel's Adjusting
		/// image, its BackgroundImage, a gradient, or its solid BackColor. If the license check
		/// fails, it overlays a translucent diagonal watermark.
		/// </summary>
		public static void DrawFrontPanel(Graphics g, BaseWorkPanel panel, float zoom, OrientationTypes previewOrientation)
		{
			// Example: a panel 400 wide with zoom 1 and ZoomFactor 2 gives 400 * 1 / 2 = 200.
			float width = panel.Width * zoom / panel.ZoomFactor;
			float height = panel.Height * zoom / panel.ZoomFactor;
			// The panel extent is not scaled by zoom; it only goes through the millimeter
			// conversion and is used as the shift after rotation.
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;
			g.InterpolationMode = InterpolationMode.High;
			g.SmoothingMode = SmoothingMode.HighQuality;
			// This Graphics is used only to read the panel's device resolution for unit
			// conversion, and it is disposed right after.
			using (Graphics graphics = panel.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[2]
				{
					new PointF(width, height),
					new PointF(panelWidth, panelHeight)
				};
				// Device-to-page conversion with millimeter page units turns pixel values into
				// millimeters. At 96 DPI, 96 pixels become 25.4 mm.
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				panelWidth = points[1].X;
				panelHeight = points[1].Y;
			}
			// Starts from the identity transform, so any transform the caller left on g does not
			// combine with the rotation below.
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					// With the default prepend order, the translation is applied before the
					// rotation. A point (x, y) becomes (panelHeight - y, x), which keeps the
					// rotated card in positive coordinates. With panelHeight 50, (0, 50) lands on
					// (0, 0).
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					// Mirror case: (x, y) becomes (y, panelWidth - x), so the left edge ends up at
					// the bottom.
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}
			// The card is always laid out from the origin, and the orientation transform above
			// places it.
			RectangleF cardBounds = new RectangleF(new PointF(0f, 0f), new SizeF(width, height));
			if (panel.Adjusting != null)
			{
				g.DrawImage(panel.Adjusting, cardBounds);
			}
			else if (panel.BackgroundImage != null)
			{
				g.DrawImage(panel.BackgroundImage, cardBounds);
			}
			else
			{
				if (panel.BackGroundGradient)
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(cardBounds, panel.GradientStartColor, panel.GradientEndColor, panel.GradientMode))
					{
						g.FillRectangle(brush, cardBounds);
					}
				}
				else
				{
					g.FillRectangle(new SolidBrush(panel.BackColor), cardBounds);
				}
			}

			// The watermark is drawn on top of the background whenever license validation reports
			// failure.
			if (!LicenseManager.Current.Validate())
			{
				string text = "DEMO";
				// Font size follows the zoom. At zoom 0.5 the text is 35 points.
				using (Font font = new Font("Arial", 70f * zoom, FontStyle.Bold))
				{
					// Alpha 64 of 255 keeps the watermark about a quarter opaque, so the
					// background shows through.
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, Color.Black)))
					{
						StringFormat format = new StringFormat
						{
							LineAlignment = StringAlignment.Center,
							Alignment = StringAlignment.Center
						};
						// Only the measured height is used below, to nudge the text off the
						// diagonal.
						Size size = g.MeasureString(text, font).ToSize();
						// For vertical panels, the bounds are swapped to landscape shape and g is
						// rotated another 90 degrees. The watermark then runs along the longer
						// side. This rotation is added on top of any orientation rotation set
						// earlier.
						if (panel.ControlOrientation == OrientationTypes.Vertical)
						{
							float oldHeight = cardBounds.Height;
							cardBounds.Height = cardBounds.Width;
							cardBounds.Width = oldHeight;
							g.RotateTransform(90f);
							g.TranslateTransform(0f, -panelWidth * zoom);
						}
						// Angle of the bounds' diagonal. Example: bounds 86 by 54 give atan(54 /
						// 86), about 32.1 degrees.
						float angle = (float)(180.0 / Math.PI * Math.Atan(cardBounds.Height / cardBounds.Width));
						// Graphics.Transform returns a copy, so the edited matrix has to be
						// assigned back before drawing.
						Matrix transform = g.Transform;
						transform.RotateAt(angle, cardBounds.Location);
						double radians = angle / 180f * Math.PI;
						// Because tan(angle) = height / width, the X term reduces to (diagonal -
						// width) / 2, and the height*cos - width*sin part of the Y term cancels to
						// zero. This centers the layout box along the diagonal. For 86 by 54 with
						// a measured height of 100: diagonal ≈ 101.55, X ≈ 7.8, and Y = (100/4 -
						// 54) / 2 = -14.5. The 100/4 is integer division.
						transform.Translate((float)((-cardBounds.Width + cardBounds.Height * Math.Sin(radians) + cardBounds.Width * Math.Cos(radians)) / 2.0), (float)(((double)(size.Height / 4) - cardBounds.Height + cardBounds.Height * Math.Cos(radians) - cardBounds.Width * Math.Sin(radians)) / 2.0));
						g.Transform = transform;
						g.DrawString(text, font, brush, cardBounds, format);
					}
				}
			}
			// Clears both the orientation and watermark transforms before the next control is
			// drawn.
			g.ResetTransform();
		}

		/// <summary>
		/// Converts position, size and border width, applies the orientation rotation to g, then
		/// hands everything to the label's DrawControlText. That call also receives the rotation
		/// angle and the converted panel extent, because g is already transformed when it runs.
		/// </summary>
		public static void DrawLabelControl(Graphics g, LabelControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			// Border width is a length like the others, so it goes through the same zoom scaling
			// and millimeter conversion.
			float borderWidth = cntr.BorderWidth * zoom / cntr.ZoomFactor;
			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			// Conversion uses the label's own Graphics, so the label control's resolution decides
			// the millimeter values.
			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(left, top),
						new PointF(width, height),
						new PointF(borderWidth, borderWidth),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				left = points[0].X;
				top = points[0].Y;
				width = points[1].X;
				height = points[1].Y;
				// Border width was stored as both coordinates of a point; only X is read, so the
				// horizontal resolution sets its size.
				borderWidth = points[2].X;
				panelWidth = points[3].X;
				panelHeight = points[3].Y;
			}
			g.ResetTransform();

			// Stays 0 when orientations match, so DrawControlText then gets no rotation.
			float rotateAngle = 0f;
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					rotateAngle = 90f;
					g.RotateTransform(rotateAngle);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					rotateAngle = -90f;
					g.RotateTransform(rotateAngle);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}

			cntr.DrawControlText(g, true, left, top, width, height, zoom, borderWidth, rotateAngle, panelWidth, panelHeight);
			g.ResetTransform();
		}

		/// <summary>
		/// Unlike the other helpers, this one never changes g's transform. It passes the rotation
		/// angle and panel extent to the control's DrawControl instead. Any exception is logged and
		/// swallowed, so the caller goes on drawing the remaining controls.
		/// </summary>
		public static void DrawImageControl(Graphics g, ImageControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			try
			{
				Common.Logger.Instance.Debug("DrawImageControl: BEGIN");
				// The Adjusting image replaces Image only when the data source is Predefined;
				// otherwise the control's Image is drawn.
				Image image = (cntr.Adjusting != null && (cntr.DataSource == Common.Enums.DataSources.Predefined)) ? cntr.Adjusting : cntr.Image;
				// With no image, nothing is drawn and the END debug line is not logged.
				if (image == null)
				{
					cntr.Image = null;
				}

				if (image != null)
				{

					float width = cntr.Width * zoom / cntr.ZoomFactor;
					float height = cntr.Height * zoom / cntr.ZoomFactor;
					float left = cntr.Location.X * zoom / cntr.ZoomFactor;
					float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
					float borderWidth = cntr.BorderWidth * zoom / cntr.ZoomFactor;
					float panelHeight = panel.Height;
					float panelWidth = panel.Width;

					using (Graphics graphics = cntr.CreateGraphics())
					{
						graphics.PageUnit = GraphicsUnit.Millimeter;
						PointF[] points = new PointF[4]
						{
							new PointF(left, top),
							new PointF(width, height),
							new PointF(borderWidth, borderWidth),
							new PointF(panelWidth, panelHeight)
						};
						graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
						left = points[0].X;
						top = points[0].Y;
						width = points[1].X;
						height = points[1].Y;
						borderWidth = points[2].X;
						panelWidth = points[3].X;
						panelHeight = points[3].Y;
					}
					// Only the angle is chosen here; the rotation itself is left to DrawControl.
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
						// When orientations match, the angle stays 0 and the panel extent passed
						// on is zeroed as well.
						panelWidth = 0f;
						panelHeight = 0f;
					}
					cntr.DrawControl(g, true, false, new RectangleF(left, top, width, height), borderWidth, rotateAngle, panelWidth, panelHeight);
					Common.Logger.Instance.Debug("DrawImageControl: END");
				}
			}
			catch (Exception ex)
			{
				// The full exception text, including the stack trace, goes to the error log.
				Common.Logger.Instance.Error("DrawImageControl failed with error: " + ex.ToString());
			}
		}

		/// <summary>
		/// Same conversion and orientation steps as the other helpers, but the points array lists
		/// size before position. The index-to-variable mapping below must follow that order.
		/// </summary>
		public static void DrawLineControl(Graphics g, BevelLine bevelLine, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = bevelLine.Location.X * zoom / bevelLine.ZoomFactor;
			float top = bevelLine.Location.Y * zoom / bevelLine.ZoomFactor;
			float width = bevelLine.Width * zoom / bevelLine.ZoomFactor;
			float height = bevelLine.Height * zoom / bevelLine.ZoomFactor;

			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = bevelLine.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				panelWidth = points[2].X;
				panelHeight = points[2].Y;
			}
			
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}

			// The bevel line receives only the converted rectangle; colors and style come from the
			// control itself.
			bevelLine.DrawControl(g, new RectangleF(left, top, width, height));
			g.ResetTransform();
		}

		/// <summary>
		/// Draws the barcode's prepared Picture bitmap stretched to the converted bounds. Nothing
		/// is drawn, and g's transform is left alone, when DataToEncode is null.
		/// </summary>
		public static void DrawBarCodeControl(Graphics g, BarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;

			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				panelWidth = points[2].X;
				panelHeight = points[2].Y;
			}

			if (cntr.DataToEncode != null)
			{
				// Locking on Picture stops other code that locks the same object from swapping or
				// changing it during the clone.
				lock (cntr.Picture)
				{
					// The clone is drawn and then disposed by the using block; the control's own
					// Picture is not touched by drawing.
					using (Image image = (Image)cntr.Picture.Clone())
					{
						g.ResetTransform();
						if (panel.ControlOrientation != previewOrientation)
						{
							if (panel.ControlOrientation == OrientationTypes.Horizontal)
							{
								g.RotateTransform(90f);
								g.TranslateTransform(0f, -panelHeight);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(-panelWidth, 0f);
							}
						}
						// The bitmap is scaled to fit the converted width and height, not drawn at
						// its own pixel size.
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the linear barcode: the QR Picture is cloned under a lock and drawn
		/// stretched, and only when DataToEncode is set.
		/// </summary>
		public static void DrawQRBarCodeControl(Graphics g, QRBarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;

			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				panelWidth = points[2].X;
				panelHeight = points[2].Y;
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
								g.TranslateTransform(0f, -panelHeight);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(-panelWidth, 0f);
							}
						}
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the other barcode helpers, applied to the PDF417 Picture.
		/// </summary>
		public static void DrawPDF417BarCodeControl(Graphics g, PDF417BarCodeControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;

			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				panelWidth = points[2].X;
				panelHeight = points[2].Y;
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
								g.TranslateTransform(0f, -panelHeight);
							}
							else
							{
								g.RotateTransform(-90f);
								g.TranslateTransform(-panelWidth, 0f);
							}
						}
						g.DrawImage(image, left, top, width, height);
						g.ResetTransform();
					}
				}
			}
		}

		/// <summary>
		/// Converts geometry and border width, applies the orientation rotation, then lets the
		/// control paint itself into the converted rectangle.
		/// </summary>
		public static void DrawRoundControl(Graphics g, Round cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;

			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				panelWidth = points[3].X;
				panelHeight = points[3].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		/// <summary>
		/// Same steps as the round shape, for the rectangle control's DrawControl.
		/// </summary>
		public static void DrawRectangleControl(Graphics g, GeometricRectangle cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;
			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				panelWidth = points[3].X;
				panelHeight = points[3].Y;
			}
			
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		/// <summary>
		/// Same steps as the round shape, for the ellipse control.
		/// </summary>
		public static void DrawEllipseControl(Graphics g, Ellips cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float borderWidth = cntr.BorderWidth*zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;
			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[4]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(borderWidth, borderWidth),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				borderWidth = points[2].X;
				panelWidth = points[3].X;
				panelHeight = points[3].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}
			cntr.DrawControl(g, true, left, top, width, height, borderWidth);
			g.ResetTransform();
		}

		/// <summary>
		/// Converts position and size only, with no border width. It applies the orientation
		/// rotation and passes the four values to the magnetic path control's DrawControl.
		/// </summary>
		public static void DrawMagenticPathControl(Graphics g, MagneticPathControl cntr, float zoom, BaseWorkPanel panel, OrientationTypes previewOrientation)
		{
			float left = cntr.Location.X * zoom / cntr.ZoomFactor;
			float top = cntr.Location.Y * zoom / cntr.ZoomFactor;
			float width = cntr.Width * zoom / cntr.ZoomFactor;
			float height = cntr.Height * zoom / cntr.ZoomFactor;

			
			float panelHeight = panel.Height;
			float panelWidth = panel.Width;

			using (Graphics graphics = cntr.CreateGraphics())
			{
				graphics.PageUnit = GraphicsUnit.Millimeter;
				PointF[] points = new PointF[3]
				{
						new PointF(width, height),
						new PointF(left, top),
						new PointF(panelWidth, panelHeight)
				};
				graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, points);
				width = points[0].X;
				height = points[0].Y;
				left = points[1].X;
				top = points[1].Y;
				panelWidth = points[2].X;
				panelHeight = points[2].Y;
			}
			g.ResetTransform();
			if (panel.ControlOrientation != previewOrientation)
			{
				if (panel.ControlOrientation == OrientationTypes.Horizontal)
				{
					g.RotateTransform(90f);
					g.TranslateTransform(0f, -panelHeight);
				}
				else
				{
					g.RotateTransform(-90f);
					g.TranslateTransform(-panelWidth, 0f);
				}
			}
			cntr.DrawControl(g, left, top, width, height);
			// Resets so the rotation does not carry over to whatever is drawn next on g.
			g.ResetTransform();
		}
	}
}
