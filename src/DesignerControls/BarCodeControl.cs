using System;
using System.Drawing;
using Common;
using ZXing;
using ZXing.Common;

namespace DesignerControls
{
    /// <summary>
    /// A linear bar code (CODE 128)
    /// </summary>
    public class BarCodeControl : BaseTransparentControl
    {
        private string dataToEncode;
        private Image picture;

        public Enums.DataSources DataSource { get; set; }

        /// <summary>
        /// Text with the names of the row's columns in square brackets
        /// </summary>
        public string DataSourceFilter { get; set; }

        /// <summary>
        /// The data of the code; setting it draws Picture anew
        /// </summary>
        public string DataToEncode
        {
            get { return dataToEncode; }
            set
            {
                dataToEncode = value;
                picture = string.IsNullOrEmpty(value) ? null : CreatePicture(value);
            }
        }

        /// <summary>
        /// The code's image, null while the data is null or empty
        /// </summary>
        public Image Picture
        {
            get { return picture; }
        }

        protected virtual BarcodeFormat Format
        {
            get { return BarcodeFormat.CODE_128; }
        }

        private Image CreatePicture(string data)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = Format,
                Options = new EncodingOptions
                {
                    Width = Math.Max(Width, 1),
                    Height = Math.Max(Height, 1),
                    Margin = 0,
                    PureBarcode = true,
                    // the rows hold Czech and Russian names
                    Hints = { { EncodeHintType.CHARACTER_SET, "UTF-8" } }
                }
            };
            return writer.Write(data);
        }
    }
}
