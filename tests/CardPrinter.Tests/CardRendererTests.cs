/*
 * Renders a filled front at zoom 1 and checks four things: the bitmap Render returns is the one
 * RenderFinished hands out, it has the panel's size, every control's bounds hold ink with nothing
 * dark outside them, and the demo watermark covers more than 2000 pixels.
 */
using System.Drawing;
using System.Linq;
using CardPrinter.Preview;
using DesignerControls;
using Xunit;

namespace CardPrinter.Tests
{
    public class CardRendererTests
    {
        [Fact]
        public void RenderDrawsEveryControlOfAFilledFrontWithTheDemoWatermark()
        {
            WorkPanel panel = Card.Front();
            Bitmap finished = null;
            using (CardRenderer renderer = new CardRenderer())
            {
                renderer.RenderFinished += (sender, e) => finished = e.CardBitmap;
                Bitmap bitmap = renderer.Render(new CardRendererParameters { Panel = panel, Zoom = 1, Data = Card.Row() });
                Assert.Same(bitmap, finished);
                Assert.Equal(panel.Size, bitmap.Size);
                foreach (Rectangle bounds in Card.AllBounds)
                {
                    Assert.True(Card.Count(bitmap, bounds, Card.Dark) > 20, "no ink at " + bounds);
                }
                Rectangle card = new Rectangle(Point.Empty, bitmap.Size);
                // GDI+ centres pixels on whole coordinates: an edge may shade half a pixel beyond
                Rectangle[] edges = Card.AllBounds.Select(r => Rectangle.Inflate(r, 1, 1)).ToArray();
                // Dark pixels are allowed only inside the bounds of the controls, each widened by
                // one pixel.
                Assert.Equal(0, Card.Count(bitmap, card, Card.Dark, edges));
                Assert.True(Card.Count(bitmap, card, Card.Watermark) > 2000);
            }
        }
    }
}
