using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Common;
using DesignerControls;
using Xunit;
using ZXing;

namespace CardPrinter.Tests
{
    public class CardDataLoaderTests
    {
        private static ImageControl PathImage(WorkPanel panel, string initPath, bool fullPath)
        {
            ImageControl image = Card.Add(panel, new ImageControl { DataSource = Enums.DataSources.Database, DataSourceFilter2 = 7 }, Card.ImageBounds);
            image.DataSourceProperties.TBL_ImageProperties.Rows.Add(7, " PHOTO ", (int)Enums.ImageColumnType.PathString, initPath, fullPath);
            return image;
        }

        [Fact]
        public void LoadCardDataFillsEveryControlOfADatabaseCard()
        {
            WorkPanel panel = Card.Front();
            MagneticPathControl stripe = Card.Add(panel, new MagneticPathControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "%[NAME]?\n;[NUMBER]?\n" }, Card.LineBounds);

            Dictionary<string, object> row = Card.Row();
            row["SURNAME"] = "Dvořák Пётр";

            new CardDataLoader(false).LoadCardData(panel, row, null);

            Assert.Equal("Jana Dvořák Пётр", panel.Controls[0].Text);
            Assert.NotNull(((BarCodeControl)panel.Controls[1]).Picture);
            BarcodeReader reader = new BarcodeReader();
            Assert.Equal("Jana Dvořák Пётр", reader.Decode((Bitmap)((BarCodeControl)panel.Controls[2]).Picture).Text);
            Assert.Equal("000123;Dvořák Пётр;Jana", reader.Decode((Bitmap)((BarCodeControl)panel.Controls[3]).Picture).Text);
            Assert.Equal(new Size(40, 30), ((ImageControl)panel.Controls[4]).Image.Size);
            Assert.Equal(string.Join(Environment.NewLine, "%Jana?", ";000123?", "", ""), stripe.Text);
        }

        [Fact]
        public void TextFiltersLeaveMissingAndNullColumnsEmptyAndAnEmptyCodeBecomesNull()
        {
            WorkPanel panel = Card.Panel();
            LabelControl label = Card.Add(panel, new LabelControl { DataSource = Enums.DataSources.Database, DataSourceFilter = "[NAME]/[NOTE]/[MISSING]" }, Card.LabelBounds);
            QRBarCodeControl code = Card.Add(panel, Card.Bound(new QRBarCodeControl { DataToEncode = "old" }, "[MISSING]"), Card.QRBounds);
            Dictionary<string, object> row = Card.Row();
            row["NOTE"] = DBNull.Value;

            new CardDataLoader(false).LoadCardData(panel, row, null);

            Assert.Equal("Jana//", label.Text);
            Assert.Null(code.DataToEncode);
            Assert.Null(code.Picture);
        }

        [Fact]
        public void ImageFilesAreFoundThroughTheImagesFolderTheInitPathOrTheFullPathAndAMissingOneBecomesNull()
        {
            Card.InTempFolder(folder =>
            {
                File.WriteAllBytes(Path.Combine(folder, "face.png"), Card.PngBytes(Color.Blue));
                Dictionary<string, object> row = new Dictionary<string, object> { { "PHOTO", " face.png " } };
                WorkPanel panel = Card.Panel();
                ImageControl throughFolder = PathImage(panel, "/nowhere", false);
                new CardDataLoader(false).LoadCardData(panel, row, folder);
                Assert.NotNull(throughFolder.Image);

                panel = Card.Panel();
                ImageControl throughInitPath = PathImage(panel, folder, false);
                new CardDataLoader(false).LoadCardData(panel, row, null);
                Assert.NotNull(throughInitPath.Image);

                panel = Card.Panel();
                ImageControl throughFullPath = PathImage(panel, "/nowhere", true);
                new CardDataLoader(false).LoadCardData(panel, new Dictionary<string, object> { { "PHOTO", Path.Combine(folder, "face.png") } }, null);
                Assert.NotNull(throughFullPath.Image);

                panel = Card.Panel();
                ImageControl missing = PathImage(panel, folder, false);
                missing.Image = new Bitmap(2, 2);
                new CardDataLoader(false).LoadCardData(panel, new Dictionary<string, object> { { "PHOTO", "nobody.png" } }, null);
                Assert.Null(missing.Image);
            });
        }

        [Fact]
        public void AnImageColumnOfBytesOrOfABitmapIsLoadedAndAnEmptyOneBecomesNull()
        {
            WorkPanel panel = Card.Front();
            ImageControl image = (ImageControl)panel.Controls[4];
            Dictionary<string, object> row = Card.Row();
            Bitmap bitmap = new Bitmap(5, 5);
            row["PHOTO"] = bitmap;
            new CardDataLoader(false).LoadCardData(panel, row, null);
            Assert.Same(bitmap, image.Image);

            row["PHOTO"] = DBNull.Value;
            new CardDataLoader(false).LoadCardData(panel, row, null);
            Assert.Null(image.Image);
        }

        [Fact]
        public void TheBackgroundIsLoadedFromItsPathUnlessItIsEmbedded()
        {
            Card.InTempFolder(folder =>
            {
                string file = Path.Combine(folder, "background.png");
                File.WriteAllBytes(file, Card.PngBytes(Color.Green));
                WorkPanel panel = Card.Panel();
                panel.BackgroundImagePath = file;
                panel.EmbeddedResource = true;
                new CardDataLoader(false).LoadCardData(panel, Card.Row(), null);
                Assert.Null(panel.BackgroundImage);

                panel.EmbeddedResource = false;
                new CardDataLoader(false).LoadCardData(panel, Card.Row(), null);
                Assert.Equal(Color.Green.ToArgb(), ((Bitmap)panel.BackgroundImage).GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void AControlWhosePrintConditionsFailIsHiddenAndLeftUnfilled()
        {
            WorkPanel panel = Card.Front();
            LabelControl label = (LabelControl)panel.Controls[0];
            label.Text = "template";
            label.PrintConditions["KIND"] = "VIP";
            label.PrintConditions["NAME"] = "Jana";
            Dictionary<string, object> row = Card.Row();

            new CardDataLoader(false).LoadCardData(panel, row, null);
            Assert.False(label.Visible);
            Assert.Equal("template", label.Text);

            row["KIND"] = "VIP";
            new CardDataLoader(false).LoadCardData(panel, row, null);
            Assert.True(label.Visible);
            Assert.Equal("Jana Nováková", label.Text);
        }

        [Fact]
        public void RemoteModeFillsLabelsAndImagesByNameAndLeavesOthersAsTheyWere()
        {
            WorkPanel panel = Card.Front();
            panel.Controls[0].Name = "holder";
            panel.Controls[4].Name = "photo";
            LabelControl other = Card.Add(panel, new LabelControl { Name = "other", Text = "as it was" }, Card.LineBounds);
            Bitmap bitmap = new Bitmap(5, 5);

            new CardDataLoader(true).LoadCardData(panel, new Dictionary<string, object> { { "holder", "Petr" }, { "photo", bitmap } }, null);

            Assert.Equal("Petr", panel.Controls[0].Text);
            Assert.Same(bitmap, ((ImageControl)panel.Controls[4]).Image);
            Assert.Equal("as it was", other.Text);
        }

        [Fact]
        public void CmykHelpersReadTheFlagsOfAnRgbImageAndConvertThroughA24BitCopy()
        {
            using (Image png = Image.FromStream(new MemoryStream(Card.PngBytes(Color.Red))))
            {
                Assert.Contains("ColorSpaceRgb", CardDataLoader.GetImageFlags(png));
                Assert.False(CardDataLoader.IsCMYK(png));

                Bitmap source = new Bitmap(png);
                source.SetPixel(0, 0, Color.Transparent);
                Bitmap rgb = CardDataLoader.ConvertCMYKtoRGB(source);
                Assert.Equal(png.Size, rgb.Size);
                Assert.Equal(Color.Red.ToArgb(), rgb.GetPixel(3, 3).ToArgb());
                // 24 bits hold no alpha: a transparent pixel comes out opaque black
                Assert.Equal(Color.Black.ToArgb(), rgb.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
