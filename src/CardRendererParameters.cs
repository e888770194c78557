/*
 * Describes one render request: the panel to draw, the target zoom, whether to force the magnetic
 * stripe, and optional named card data with the images directory passed alongside it to the
 * loader.
 */
using System.Collections.Generic;

using DesignerControls;

namespace CardPrinter.Preview
{
    public class CardRendererParameters
    {
        public BaseWorkPanel Panel
        {
            get;
            set;
        }

        public double Zoom
        {
            get;
            set;
        }

        public bool ShowMagneticStripe
        {
            get;
            set;
        }

        public Dictionary<string, object> Data
        {
            get;
            set;
        }

        public string ImagesDirPath
        {
            get;
            set;
        }
    }
}
