/*
 * Fills the controls of a card layout panel with values from one data row before the card is
 * printed. LoadCardData logs the row and loads the panel background. It then walks the panel's
 * child controls, hiding and skipping each transparent control whose print conditions fail. Every
 * other control goes, by its exact runtime type, to a loader for labels, magnetic stripes, linear,
 * QR or PDF417 barcodes, or images. The remoteMode flag set in the constructor makes labels and
 * images read values straight from the row by control name, without data-source filters. Static
 * helpers detect CMYK images from their flags and redraw a bitmap as 24-bit RGB.
 */
using Common;
using ZalvaZo.Common;
using DesignerControls;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CardPrinter
{
    /// <summary>
    /// Класс, загружающий данных в элементы карточки
    /// </summary>
    public class CardDataLoader
    {
        /// <summary>
        /// Удаленный режим (отдельная программа удаленно принтает карту по шаблону, без БД)
        /// </summary>
        private bool remoteMode;
        private readonly ILog logger;
        /// <summary>
        /// The mode is fixed for the life of the instance and is read only by LoadLabelData and
        /// LoadImageData; every other loader behaves the same in both modes.
        /// </summary>
        public CardDataLoader(bool remoteMode)
        {
            this.remoteMode = remoteMode;
            this.logger = Common.Logger.Instance;
        }

        /// <summary>
        /// Загрузить данные в панель
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="dataRow"></param>
        public void LoadCardData(BaseWorkPanel panel, Dictionary<string, object> dataRow, string imagesDirPath)
        {
            // Each key and value is logged at debug level through string concatenation, so a null
            // value shows as an empty string after the equals sign.
            logger.Debug("LoadCardData - BEGIN: " + panel.Name);
            foreach (KeyValuePair<string, object> item in dataRow)
            {
                logger.Debug("    " + item.Key + " = " + item.Value);
            }
            // Данные панели
            LoadPanelData(panel, dataRow);

            // Текст, штрихкоды, картинки (элементы карточки)
            foreach (Control control in panel.Controls)
            {
                // Controls that are being disposed or are already disposed are skipped entirely
                // and get neither a visibility update nor data.
                if (!control.Disposing && !control.IsDisposed)
                {
                    // The is check also matches subclasses. Visibility is reset on every call, so
                    // a control hidden for one row shows again for the next row whose conditions
                    // pass.
                    if (control is BaseTransparentControl)
                    {
                        BaseTransparentControl transparentControl = (BaseTransparentControl)control;
                        bool conditionPass = transparentControl.PrintConditionsPass(dataRow);
                        transparentControl.Visible = conditionPass;
                        if (!conditionPass)
                            continue;
                    }
                    // Загрузить данные в лейбл
                    if (control.GetType() == typeof(LabelControl))
                    {
                        // The exact-type comparisons below mean a subclass of any of these control
                        // types matches no branch and keeps whatever data it already had.
                        LoadLabelData((LabelControl)control, dataRow);
                    }
                    // Зашрихкод
                    if (control.GetType() == typeof(MagneticPathControl))
                    {
                        LoadMagneticPathData((MagneticPathControl)control, dataRow);
                    }
                    // Загрузить данные в штрихкод
                    // Линейный ШК
                    if (control.GetType() == typeof(BarCodeControl))
                    {
                        LoadBarCodeData((BarCodeControl)control, dataRow);
                    }
                    // QR Code
                    if (control.GetType() == typeof(QRBarCodeControl))
                    {
                        LoadQRBarCodeData((QRBarCodeControl)control, dataRow);
                    }
                    // PDF417
                    if (control.GetType() == typeof(PDF417BarCodeControl))
                    {
                        LoadPDF417BarCodeData((PDF417BarCodeControl)control, dataRow);
                    }
                    // Загрузить данные в картинку
                    if (control.GetType() == typeof(ImageControl))
                    {
                        // Only image loading receives imagesDirPath; when it is non-null it takes
                        // priority over the directory stored in the image properties.
                        LoadImageData((ImageControl)control, dataRow, imagesDirPath);
                    }
                }
            }
        }

        /// <summary>Convert into CMYK color space
        ///<summary> 
        /// <param name="colorRGB"></param> 
        private Color RGBtoCMYK(Color colorRGB)
        {
            float black = 1 - colorRGB.R / 255;
            float cyan = 1 - colorRGB.G / 255;
            float magenta = 1 - colorRGB.B / 255;
            float yellow = 0;

            float cyan2 = (black - yellow) / (1 - yellow);
            float magenta2 = (cyan - yellow) / (1 - yellow);
            float yellow2 = (magenta - yellow) / (1 - yellow);

            Color convertedColor = Color.FromArgb((int)cyan2, (int)yellow2, (int)magenta2);
            convertedColor = Color.Red; //For Testing purpose
            return convertedColor;
        }

        private void Cmyk(Control control)
        {
        }

        /// <summary>
        /// Get Image flags for CMYK
        /// </summary>
        /// <param name="MyImage"></param>
        /// <returns></returns>
        public static string GetImageFlags(Image MyImage)
        {
            // Image.Flags is an int, so ToString gives its decimal value. Enum.Parse turns that
            // back into ImageFlags, and because ImageFlags is a flags enum, ToString then lists
            // the name of every set flag, separated by commas.
            System.Drawing.Imaging.ImageFlags f = (System.Drawing.Imaging.ImageFlags)Enum.Parse(typeof(System.Drawing.Imaging.ImageFlags), MyImage.Flags.ToString());
            return f.ToString();
        }

        /// <summary>
        /// SEE WHETHEER THE IMAGE IS CMYK OR NOT
        /// </summary>
        /// <param name="MyImage"></param>
        /// <returns></returns>
        public static bool IsCMYK(Image MyImage)
        {
            // Matches by substring against the flag names ColorSpaceYcck and ColorSpaceCmyk in the
            // comma-separated list; the flag string is built twice.
            if (GetImageFlags(MyImage).IndexOf("Ycck") > -1 || GetImageFlags(MyImage).IndexOf("Cmyk") > -1)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Convert CMYK to RGB
        /// </summary>
        /// <param name="MyBitmap"></param>
        /// <returns></returns>
        public static Bitmap ConvertCMYKtoRGB(Bitmap MyBitmap)
        {
            // Drawing the source onto a new 24bpp RGB bitmap makes GDI+ convert the pixels from
            // the source color space during DrawImage.
            Bitmap NewBitmap = new Bitmap(MyBitmap.Width, MyBitmap.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Graphics MyGraphics = System.Drawing.Graphics.FromImage(NewBitmap);
            MyGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            MyGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            MyGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Rectangle MyRectangle = new Rectangle(0, 0, MyBitmap.Width, MyBitmap.Height);
            // Passing a destination rectangle draws the image at exactly its pixel size, whatever
            // DPI the source bitmap carries.
            MyGraphics.DrawImage(MyBitmap, MyRectangle);

            // A copy is taken before NewBitmap is disposed, so the returned bitmap stays valid
            // after the cleanup below.
            Bitmap ConvertCMYKtoRGB = new Bitmap(NewBitmap);

            MyGraphics.Dispose();
            NewBitmap.Dispose();
            // The caller's input bitmap is disposed here, so the caller owns only the returned
            // bitmap and must not use the argument afterwards.
            MyBitmap.Dispose();

            return ConvertCMYKtoRGB;
        }


        /// <summary>
        /// Данные из БД в панель
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="dataRow"></param>
        private void LoadPanelData(BaseWorkPanel panel, Dictionary<string, object> dataRow)
        {
            logger.Debug("LoadPanelData - BEGIN");
            // The background is read from disk only for panels not marked as embedded resources;
            // an empty path leaves the current background untouched.
            if (!panel.EmbeddedResource)
            {
                // Подгружает фон из файла
                if (!string.IsNullOrEmpty(panel.BackgroundImagePath))
                {
                    using (Image myImage = System.Drawing.Image.FromFile(panel.BackgroundImagePath))
                    {
                        // The bitmap is copied so the loaded file is released once the using block
                        // disposes the original, since Image.FromFile keeps the file locked while
                        // the image lives.
                        panel.BackgroundImage = new Bitmap(myImage);
                    }
                }
            }
        }

        /// <summary>
        /// Загружает штрихкод из БД 
        /// </summary>
        /// <param name="barcodeControl"></param>
        /// <param name="dataRow"></param>
        private void LoadBarCodeData(BarCodeControl barcodeControl, Dictionary<string, object> dataRow)
        {
            // Only printable, database-sourced barcodes with a filter are filled; any other
            // barcode keeps its existing DataToEncode value.
            if (barcodeControl.Printable && barcodeControl.DataSource == Enums.DataSources.Database && barcodeControl.DataSourceFilter != null)
            {
                // Заполнение значения штрих-кода из его фильтра
                barcodeControl.DataToEncode = DataSourceMethods.GetDataFromDataSourceFilterForTextObjects(barcodeControl.DataSourceFilter, dataRow);
                // An empty result is stored as null rather than as an empty string.
                if (string.IsNullOrEmpty(barcodeControl.DataToEncode))
                {
                    barcodeControl.DataToEncode = null;
                }
            }
        }

        /// <summary>
        /// Загружает штрихкод QR Code из БД 
        /// </summary>
        /// <param name="barcodeControl"></param>
        /// <param name="dataRow"></param>
        private void LoadQRBarCodeData(QRBarCodeControl barcodeControl, Dictionary<string, object> dataRow)
        {
            // Same rule as the linear barcode: printable, database-sourced and filtered, with an
            // empty result stored as null.
            if (barcodeControl.Printable && barcodeControl.DataSource == Enums.DataSources.Database && barcodeControl.DataSourceFilter != null)
            {
                // Заполнение значения штрих-кода из его фильтра
                barcodeControl.DataToEncode = DataSourceMethods.GetDataFromDataSourceFilterForTextObjects(barcodeControl.DataSourceFilter, dataRow);
                if (string.IsNullOrEmpty(barcodeControl.DataToEncode))
                {
                    barcodeControl.DataToEncode = null;
                }
            }
        }
        /// <summary>
        /// Загружает штрихкод PDF417 из БД 
        /// </summary>
        /// <param name="barcodeControl"></param>
        /// <param name="dataRow"></param>
        private void LoadPDF417BarCodeData(PDF417BarCodeControl barcodeControl, Dictionary<string, object> dataRow)
        {
            // Same rule as the other barcodes; an empty filter result becomes null.
            if (barcodeControl.Printable && barcodeControl.DataSource == Enums.DataSources.Database && barcodeControl.DataSourceFilter != null)
            {
                // Заполнение значения штрих-кода из его фильтра
                barcodeControl.DataToEncode = DataSourceMethods.GetDataFromDataSourceFilterForTextObjects(barcodeControl.DataSourceFilter, dataRow);
                if (string.IsNullOrEmpty(barcodeControl.DataToEncode))
                {
                    barcodeControl.DataToEncode = null;
                }
            }
        }

        /// <summary>
        /// Магнитная дорожка из БД
        /// </summary>
        /// <param name="magneticPathControl"></param>
        /// <param name="dataRow"></param>
        private void LoadMagneticPathData(MagneticPathControl magneticPathControl, Dictionary<string, object> dataRow)
        {
            // Unlike the barcode and label loaders, this one does not check Printable, so a
            // non-printable stripe control still gets its text.
            if (magneticPathControl.DataSource == Enums.DataSources.Database && magneticPathControl.DataSourceFilter != null)
            {
                var filter = magneticPathControl.DataSourceFilter;
                var tracksData = Common.MagneticStrip.MagneticStripUtils.GetTracks(filter, dataRow);
                StringBuilder sb = new StringBuilder();
                // Tracks are always written in the order 1, 2, 3, each followed by a line break.
                // Track values A, B and C give "A", newline, "B", newline, "C", newline, with a
                // trailing break.
                sb.AppendLine(tracksData[Enums.MagneticFieldTrack.Track1]);
                sb.AppendLine(tracksData[Enums.MagneticFieldTrack.Track2]);
                sb.AppendLine(tracksData[Enums.MagneticFieldTrack.Track3]);
                magneticPathControl.Text = sb.ToString();
            }
        }

        /// <summary>
        /// Загрузить данные в лейбл
        /// </summary>
        /// <param name="labelControl"></param>
        /// <param name="dataRow"></param>
        private void LoadLabelData(LabelControl labelControl, Dictionary<string, object> dataRow)
        {
            logger.Debug("LoadLabelData - BEGIN: " + labelControl.Name);
            // In remote mode the row entry named after the control supplies the text directly. A
            // missing key leaves the text unchanged, and a non-string value makes the cast throw
            // InvalidCastException.
            if (remoteMode)
            {
                if (dataRow.ContainsKey(labelControl.Name))
                    labelControl.Text = (string)dataRow[labelControl.Name];
            }
            else
            {
                // In normal mode the text comes from the filter and only for printable,
                // database-sourced labels; a filter result of null or empty is written as is.
                if (labelControl.Printable && labelControl.DataSource == Enums.DataSources.Database && labelControl.DataSourceFilter != null)
                {
                    // Заполнить текст из его фильтра
                    labelControl.Text = DataSourceMethods.GetDataFromDataSourceFilterForTextObjects(labelControl.DataSourceFilter, dataRow);
                }
            }
        }

        /// <summary>
        /// Загрузить данные в картинку
        /// </summary>
        /// <param name="imageControl"></param>
        /// <param name="dataRow"></param>
        private void LoadImageData(ImageControl imageControl, Dictionary<string, object> dataRow, string imagesDirPath)
        {
            // In remote mode the row entry named after the control must already be a Bitmap; a
            // missing key leaves the current image in place.
            if (remoteMode)
            {
                if (dataRow.ContainsKey(imageControl.Name))
                    imageControl.Image = (Bitmap)dataRow[imageControl.Name];
            }
            else
            { 
                // DataSourceFilter2 holds the id of an image-properties row; a negative value
                // means the image has no database binding and is left untouched.
                if (imageControl.Printable && imageControl.DataSource == Enums.DataSources.Database && imageControl.DataSourceFilter2 >= 0)
                {
                    // The id is quoted inside the filter expression, and only the first matching
                    // row is used; with no match the image is left as it was.
                    DataRow[] dtRows = imageControl.DataSourceProperties.TBL_ImageProperties.Select(string.Format("id='{0}'", imageControl.DataSourceFilter2));

                    if (dtRows.Length > 0)
                    {
                        DataSourceProperties.TBL_ImagePropertiesRow row = (DataSourceProperties.TBL_ImagePropertiesRow)dtRows[0];
                        string columnName = row.DS_COLUMN_NAME.Trim();

                        bool isImageLoaded = false;
                        // The Dictionary indexer throws KeyNotFoundException if the row has no
                        // entry for the configured column name.
                        object imageObj = dataRow[columnName];
                        // Null, DBNull and values whose text is empty all count as no image, so
                        // the control is cleared below.
                        if (imageObj != null && imageObj != System.DBNull.Value && imageObj.ToString() != string.Empty)
                        {
                            // Если путь - строка , находим картинку на диске
                            if ((Common.Enums.ImageColumnType)row.DS_COLUMN_TYPE == Enums.ImageColumnType.PathString)
                            {
                                string imageFile = ((string)imageObj).Trim();
                                if (imageFile != string.Empty)
                                {
                                    string imagePath;
                                    if (imagesDirPath != null)
                                    {
                                        imagePath = Path.Combine(imagesDirPath, imageFile);
                                    }
                                    else
                                    {
                                        // Without imagesDirPath the path comes from the property
                                        // row. When ED_SAVE_FULL_PATH is false, the trimmed file
                                        // name is joined to DS_INIT_PATH, so a DS_INIT_PATH of
                                        // C:\photos and the value 12.jpg give C:\photos\12.jpg.
                                        // When it is true, the untrimmed stored value is made
                                        // absolute.
                                        imagePath = !row.ED_SAVE_FULL_PATH ? Path.Combine(row.DS_INIT_PATH, imageFile) : Path.GetFullPath((string)imageObj);
                                    }

                                    // A missing file is not an error; isImageLoaded stays false
                                    // and the control's image is cleared.
                                    if (File.Exists(imagePath))
                                    {
                                        byte[] rawImg = FileHelpers.ReadFileContent(imagePath);

                                        // The stream is left open because a Bitmap built from a
                                        // stream needs that stream for as long as the bitmap
                                        // exists.
                                        MemoryStream ms = new MemoryStream();
                                        ms.Write(rawImg, 0, rawImg.Length);

                                        Bitmap imageBitmap = new Bitmap(ms);
                                        imageControl.Image = imageBitmap;
                                        isImageLoaded = true;
                                    }
                                }
                            }
                            else // Если путь - bytes ,загружаем картинку из БД
                            {
                                Bitmap bitmap = null;
                                // A value that is neither a Bitmap nor a byte array makes the cast
                                // throw InvalidCastException.
                                if (imageObj is Bitmap)
                                    bitmap = (Bitmap)imageObj;
                                else
                                {
                                    byte[] rawImg = (byte[])imageObj;
                                    MemoryStream ms = new MemoryStream();
                                    ms.Write(rawImg, 0, rawImg.Length);
                                    bitmap = new Bitmap(ms);
                                }
                                imageControl.Image = bitmap;
                                isImageLoaded = true;
                            }
                        }
                        // Если картинка не найдена, то ставим null
                        if (!isImageLoaded)
                        {
                            // Clearing here removes the image loaded for a previous row, so a card
                            // without a picture does not print someone else's.
                            imageControl.Image = null;
                        }
                    }
                }
            }
        }
    }
}
