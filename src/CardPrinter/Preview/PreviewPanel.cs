/*
 * Shows scaled previews of a card's front and back inside a WinForms panel, laid out side by side
 * or stacked. Every layout property setter calls SetUpPanelSize, which resizes the control to fit
 * the visible cards. Each card's displayed size is its designer panel's size times zoom divided by
 * that panel's ZoomFactor. RenderCards asks the CardRenderer for bitmaps, and whenever the
 * renderer raises RenderFinished the handler stores a copy of the result and triggers a repaint.
 * OnPaint then draws each visible card as a framed white rectangle holding its stored bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DesignerControls;

namespace CardPrinter.Preview
{
	public class PreviewPanel : Panel
	{
		private WorkPanel workPanel;

		private BackWorkPanel backPanel;

		private PreviewPanelMode mode;

		private Orientation orientation;

		private double zoom = 1;

		public Dictionary<string, object> DataRow { get; set; }

		private readonly CardRenderer cardRenderer = new CardRenderer();
		private Bitmap frontBitmap;

		private Bitmap backBitmap;

		private bool showMagneticStripe;

		public const int CardMarginWidth = 4;

		public PreviewPanel()
		{
			// User painting with double buffering draws each frame off screen before showing it,
			// and ResizeRedraw repaints the whole control when it changes size.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			cardRenderer.RenderFinished += CardRendererRenderFinished;
		}

		public void SetUpPanelSize()
		{
			int width = CardMarginWidth;
			int height = CardMarginWidth;
			if (orientation == Orientation.Horizontal)
			{
				if (IsWorkPanelVisible)
				{
					// Horizontal layout keeps the tallest card's height and adds the widths
					// together. For a 340x214 panel with ZoomFactor 2 at zoom 1, the card shows as
					// 170x107, so height = max(4, 107 + 8 + 2) = 117 and width = 4 + 170 + 4 + 2 =
					// 180. The extra 2 leaves room for the one-pixel frame that PaintWorkPanel
					// draws.
					height = (int)Math.Max(height, workPanel.Height * zoom / workPanel.ZoomFactor + CardMarginWidth * 2 + 2);
					width += (int)(workPanel.Width * zoom / workPanel.ZoomFactor) + CardMarginWidth + 2;
				}

				if (IsBackPanelVisible)
				{
					height = (int)Math.Max(height, backPanel.Height * zoom / backPanel.ZoomFactor + CardMarginWidth * 2 + 2);
					width += (int)(backPanel.Width * zoom / backPanel.ZoomFactor) + CardMarginWidth + 2;
				}
			}
			else
			{
				if (IsWorkPanelVisible)
				{
					width = (int)Math.Max(width, workPanel.Width * zoom / workPanel.ZoomFactor + CardMarginWidth * 2 + 2);
					height += (int)(workPanel.Height * zoom / workPanel.ZoomFactor) + CardMarginWidth + 2;
				}

				if (IsBackPanelVisible)
				{
					width = (int)Math.Max(width, backPanel.Width * zoom / backPanel.ZoomFactor + CardMarginWidth * 2 + 2);
					height += (int)(backPanel.Height * zoom / backPanel.ZoomFactor) + CardMarginWidth + 2;
				}
			}

			Width = width;
			Height = height;
		}

		public WorkPanel WorkPanel
		{
			get
			{
				return workPanel;
			}
			set
			{
				if (value == workPanel)
				{
					return;
				}

				// Cancels any render in progress before replacing the panel, then resizes to fit
				// the new panel's dimensions.
				cardRenderer.CancelRendering();
				workPanel = value;
				SetUpPanelSize();
			}
		}

		public BackWorkPanel BackPanel
		{
			get
			{
				return backPanel;
			}
			set
			{
				if (value == backPanel)
				{
					return;
				}

				cardRenderer.CancelRendering();
				backPanel = value;
				SetUpPanelSize();
			}
		}

		public Orientation Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				// Unlike the other setters, this one has no equality check, so assigning the same
				// value still recalculates the size.
				orientation = value;
				SetUpPanelSize();
			}
		}

		public double Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				if (value == zoom)
				{
					return;
				}

				zoom = value;
				SetUpPanelSize();
			}
		}

		public PreviewPanelMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				if (value == mode)
				{
					return;
				}

				mode = value;
				SetUpPanelSize();
			}
		}

		public bool IsWorkPanelVisible
		{
			// A side counts as visible only if its panel is set and the mode includes that side.
			get { return workPanel != null && (mode == PreviewPanelMode.ShowFront || mode == PreviewPanelMode.ShowBoth); }
		}

		public bool IsBackPanelVisible
		{
			get
			{
				return backPanel != null && (mode == PreviewPanelMode.ShowBack || mode == PreviewPanelMode.ShowBoth);
			}
		}

		public bool ShowMagneticStripe
		{
			get
			{
				return showMagneticStripe;
			}
			set
			{
				showMagneticStripe = value;
				SetUpPanelSize();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int x = CardMarginWidth;
			int y = CardMarginWidth;
			if (IsWorkPanelVisible)
			{
				PaintWorkPanel(e.Graphics, x, y, true);
				if (orientation == Orientation.Vertical)
				{
					y += (int)(workPanel.Height * zoom / workPanel.ZoomFactor) + CardMarginWidth;
				}
				else
				{
					x += (int)(workPanel.Width * zoom / workPanel.ZoomFactor) + CardMarginWidth;
				}
			}

			if (IsBackPanelVisible)
			{
				PaintWorkPanel(e.Graphics, x, y, false);
			}
		}

		public Bitmap[] RenderCards(bool isServerMode, string imagesDirPath)
		{
			var cards = new Bitmap[2];
			// Because | binds tighter than &&, server mode skips only the mode check; the null and
			// disposed checks still apply. The front is always rendered without a magnetic stripe.
			// Any side that is skipped leaves a null entry in the two-element result.
			if (workPanel != null && !workPanel.IsDisposed && (mode == PreviewPanelMode.ShowBoth || mode == PreviewPanelMode.ShowFront) |
			    isServerMode)
			{
				cards[0] = cardRenderer.Render(new CardRendererParameters
				{
					Panel = workPanel,
					ShowMagneticStripe = false,
					Zoom = zoom,
					Data = DataRow,
					ImagesDirPath = imagesDirPath
				});
			}

			if (backPanel != null && !backPanel.IsDisposed && (mode == PreviewPanelMode.ShowBoth || mode == PreviewPanelMode.ShowBack) |
			    isServerMode)
			{
				cards[1] = cardRenderer.Render(new CardRendererParameters
				{
					Panel = backPanel,
					ShowMagneticStripe = showMagneticStripe,
					Zoom = zoom,
					Data = DataRow,
					ImagesDirPath = imagesDirPath
				});
			}

			return cards;
		}

		private void CardRendererRenderFinished(object sender, CardRendererEventArgs e)
		{
			// The panels are compared by reference, so if one panel is assigned to both sides,
			// both branches run. Each branch disposes the bitmap it replaces and keeps a clone of
			// the renderer's bitmap.
			if (e.Panel == workPanel)
			{
				if (frontBitmap != null)
				{
					frontBitmap.Dispose();
					frontBitmap = null;
				}

				frontBitmap = (Bitmap)e.CardBitmap.Clone();
				Invalidate();
			}

			if (e.Panel != backPanel)
			{
				return;
			}

			if (backBitmap != null)
			{
				backBitmap.Dispose();
				backBitmap = null;
			}

			backBitmap = (Bitmap)e.CardBitmap.Clone();
			Invalidate();
		}

		/// <summary>
		/// Cancels rendering before disposing the renderer, and only then disposes the control.
		/// </summary>
		public new void Dispose()
		{
			cardRenderer.CancelRendering();
			cardRenderer.Dispose();
			base.Dispose();
		}

		private void PaintWorkPanel(Graphics g, int x, int y, bool isWorkPanel)
		{
			var hasPanel = false;
			var image = isWorkPanel ? frontBitmap : backBitmap;
			var width = 0;
			var height = 0;
			if (isWorkPanel && WorkPanel != null)
			{
				width = (int)(WorkPanel.Width * zoom / WorkPanel.ZoomFactor);
				height = (int)(WorkPanel.Height * zoom / WorkPanel.ZoomFactor);
				hasPanel = true;
			}
			else if (!isWorkPanel && BackPanel != null)
			{
				width = (int)(BackPanel.Width * zoom / BackPanel.ZoomFactor);
				height = (int)(BackPanel.Height * zoom / BackPanel.ZoomFactor);
				hasPanel = true;
			}

			if (!hasPanel)
			{
				return;
			}

			using (var solidBrush = new SolidBrush(Color.White))
			{
				// The fill and the frame are both one pixel larger than the scaled size, and the
				// image is drawn one pixel inside them. If no bitmap has arrived yet, an empty
				// framed card is shown.
				g.FillRectangle(solidBrush, x, y, width + 1, height + 1);
			}

			g.DrawRectangle(Pens.Black, x, y, width + 1, height + 1);
			if (image != null)
			{
				g.DrawImage(image, x + 1, y + 1, width, height);
			}
		}
	}
}
