/*
 * Keeps all of BarCodeControl's data handling and image building and changes only the symbology,
 * to PDF417.
 */
using ZXing;

namespace DesignerControls
{
    /// <summary>
    /// A PDF417 code
    /// </summary>
    public class PDF417BarCodeControl : BarCodeControl
    {
        protected override BarcodeFormat Format
        {
            get { return BarcodeFormat.PDF_417; }
        }
    }
}
