/*
 * Carries a rendered card bitmap with the panel it was drawn from, for RenderFinished handlers.
 */
using System;
using System.Drawing;

using DesignerControls;

namespace CardPrinter.Preview
{
    public class CardRendererEventArgs : EventArgs
    {
        public BaseWorkPanel Panel
        {
            get;
            set;
        }

        public Bitmap CardBitmap
        {
            get;
            set;
        }
    }
}
