/*
 * Keeps all of BarCodeControl's data handling and image building and changes only the symbology,
 * to QR code.
 */
using ZXing;

namespace DesignerControls
{
    /// <summary>
    /// A QR code
    /// </summary>
    public class QRBarCodeControl : BarCodeControl
    {
        protected override BarcodeFormat Format
        {
            get { return BarcodeFormat.QR_CODE; }
        }
    }
}
