/*
 * Builds the images and texts a report needs from one `raportsettings` row, chosen by report type.
 * LoadRaportBaseData reads that row. For each image whose show flag asks for it, it turns the
 * stored UTF-8 bytes into a base64 string and passes it to ResizeImageFromStringToByteArrray. That
 * helper chains byteArrayToImage, ResizeImage, ChangeOpacity (only when a transparency is given)
 * and ImageToByteArray, so every stored image comes out as BMP bytes at a fixed pixel size. The
 * results are collected into a ReportBaseData, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using RtfPipe;

namespace FENRATRA.common
{
    public static class ImageFunctions
    {
        /// <summary>
        /// Expects at least one settings row for ReportType: every read goes through Rows[0], so an
        /// empty result throws instead of returning defaults. A null ReportType is escaped as an
        /// empty string and matched as such.
        /// </summary>
        public static ReportBaseData LoadRaportBaseData(string ReportType)
        {
            // Base64 image used in place of a stored logo when a logo show flag is "PRE"; it goes
            // through the same decode and resize path as stored images.
            var PreMadeHeader = "/9j/4AAQSkZJRgABAQEAYABgAAD/4QBkRXhpZgAATU0AKgAAAAgABAEaAAUAAAABAAAAPgEbAAUAAAABAAAARgEoAAMAAAABAAIAAAExAAIAAAAOAAAATgAAAAAAAABgAAAAAQAAAGAAAAABUGFpbnQuTkVUIDUuMQD/2wBDAAEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQH/2wBDAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQH/wAARCAAYAB8DARIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwD+/iigAooAKKACigAooAKKACigAooA/9k=";

            string SQLQuery = "SELECT" +
                              "`SOURCENAME` AS `SOURCENAME`, " +
                              "`TITLE` AS `TITLE`, " +
                              "`LOGO` AS `LOGO`, " +
                              "`HASLOGO` AS `HASLOGO`, " +
                              "`LOGOSHOW` AS `LOGOSHOW`, " +
                              "`LOGOHEIGHT` AS `LOGOHEIGHT`, " +
                              "`FIRSTPAGELOGO` AS `FIRSTPAGELOGO`, " +
                              "`HASFIRSTPAGELOGO` AS `HASFIRSTPAGELOGO`, " +
                              "`FIRSTPAGELOGOSHOW` AS `FIRSTPAGELOGOSHOW`, " +
                              "`FIRSTPAGELOGOHEIGHT` AS `FIRSTPAGELOGOHEIGHT`, " +
                              "`SUMMARY` AS `SUMMARY`, " +
                              "`HASSUMMARY` AS `HASSUMMARY`, " +
                              "`SUMMARYSHOW` AS `SUMMARYSHOW`, " +
                              "`SUMMARYHEIGHT` AS `SUMMARYHEIGHT`, " +
                              "IFNULL(`SUMMARYTEXT`, '') AS `SUMMARYTEXT`, " +
                              "IFNULL(`NOTETEXT`, '') AS `NOTETEXT`, " +
                              "`SHOWTITLE` AS `SHOWTITLE`, " +
                              "`SHOWDATETIME` AS `SHOWDATETIME`, " +
                              "`SHOWPAGENUMBER` AS `SHOWPAGENUMBER`, " +
                              "`DATEFORMAT` AS `DATEFORMAT`, " +
                              "`DATESEPARATOR` AS `DATESEPARATOR`, " +
                              "`BACKGROUNDIMAGE` AS `BACKGROUNDIMAGE`, " +
                              "`BGSHOW` AS `BGSHOW`, " +
                              "`BGTRANSPARENCY` AS `BGTRANSPARENCY`, " +
                              "`HASBACKGROUND` AS `HASBACKGROUND` " +
                              "FROM `raportsettings` WHERE `SOURCENAME` =  '" + MySqlHelper.EscapeString(ReportType ?? "") + "'";

            // IFNULL turns null summary and note texts into empty strings, so the Rtf.ToHtml call
            // and NoteText below never receive null from those columns.
            DataTable RaportSettings = DBModule.ExecuteQuery(SQLQuery);

            // Each image slot starts as a 65536-byte array of zeros and each height as 0; a slot
            // keeps these values when its flag is neither "SHOW" nor "PRE", or when the matching
            // HAS flag is false.
            byte[] BGimageAsByteArray = new byte[65536];
            byte[] HeaderimageAsByteArray = new byte[65536]; int HeaderimageAsByteArrayHeight = 0;
            byte[] FPHeaderimageAsByteArray = new byte[65536]; int FPHeaderimageAsByteArrayHeight = 0;
            byte[] SummaryimageAsByteArray = new byte[65536]; int SummaryimageAsByteArrayHeight = 0;

            // The background is drawn only when BGSHOW is "SHOW" and HASBACKGROUND is true; it has
            // no "PRE" variant.
            if (RaportSettings.Rows[0].Field<string>("BGSHOW") == "SHOW")
            {
                if (RaportSettings.Rows[0].Field<bool>("HASBACKGROUND"))
                {
                    // The image column holds the base64 text as UTF-8 bytes, so it is turned back
                    // into a string before the base64 decode inside the resize helper.
                    string img = System.Text.Encoding.UTF8.GetString(RaportSettings.Rows[0].Field<byte[]>("BACKGROUNDIMAGE"));
                    // BGTRANSPARENCY and the height columns are read as strings and parsed with
                    // Convert.ToInt32, so non-numeric text there throws FormatException.
                    int transparency = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("BGTRANSPARENCY"));
                    // Background is stretched to 750×845 pixels whatever its source size; a
                    // nonzero transparency lightens it, for example 40 becomes 100 in the helper.
                    BGimageAsByteArray = ResizeImageFromStringToByteArrray(img, 750, 845, transparency);
                }
            }
            // "SHOW" uses the stored logo only when HASLOGO is true; "PRE" uses the built-in image
            // and needs no stored logo, but still takes its height from LOGOHEIGHT.
            if (RaportSettings.Rows[0].Field<string>("LOGOSHOW") == "SHOW")
            {
                if (RaportSettings.Rows[0].Field<bool>("HASLOGO"))
                {
                    // The configured height is both the pixel height of the resized image and the
                    // height reported to the caller, so the two always agree.
                    HeaderimageAsByteArrayHeight = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("LOGOHEIGHT"));
                    string himg = System.Text.Encoding.UTF8.GetString(RaportSettings.Rows[0].Field<byte[]>("LOGO"));
                    HeaderimageAsByteArray = ResizeImageFromStringToByteArrray(himg, 740, HeaderimageAsByteArrayHeight, 0);
                }
            }
            else if (RaportSettings.Rows[0].Field<string>("LOGOSHOW") == "PRE")
            {
                // Same height column as the stored-logo branch, so switching between "SHOW" and
                // "PRE" keeps the header band the same size.
                HeaderimageAsByteArrayHeight = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("LOGOHEIGHT"));
                HeaderimageAsByteArray = ResizeImageFromStringToByteArrray(PreMadeHeader, 740, HeaderimageAsByteArrayHeight, 0);
            }
            // First-page header follows the same SHOW/PRE rules as the page header, but with its
            // own flags, height and image columns.
            if (RaportSettings.Rows[0].Field<string>("FIRSTPAGELOGOSHOW") == "SHOW")
            {
                if (RaportSettings.Rows[0].Field<bool>("HASFIRSTPAGELOGO"))
                {
                    FPHeaderimageAsByteArrayHeight = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("FIRSTPAGELOGOHEIGHT"));
                    string fhimg = System.Text.Encoding.UTF8.GetString(RaportSettings.Rows[0].Field<byte[]>("FIRSTPAGELOGO"));
                    FPHeaderimageAsByteArray = ResizeImageFromStringToByteArrray(fhimg, 740, FPHeaderimageAsByteArrayHeight, 0);
                }
            }
            else if (RaportSettings.Rows[0].Field<string>("FIRSTPAGELOGOSHOW") == "PRE")
            {
                FPHeaderimageAsByteArrayHeight = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("FIRSTPAGELOGOHEIGHT"));
                FPHeaderimageAsByteArray = ResizeImageFromStringToByteArrray(PreMadeHeader, 740, FPHeaderimageAsByteArrayHeight, 0);
            }
            // Summary image has only the "SHOW" case; any other flag value leaves the zero-filled
            // array and height 0.
            if (RaportSettings.Rows[0].Field<string>("SUMMARYSHOW") == "SHOW")
            {
                if (RaportSettings.Rows[0].Field<bool>("HASSUMMARY"))
                {
                    SummaryimageAsByteArrayHeight = Convert.ToInt32(RaportSettings.Rows[0].Field<string>("SUMMARYHEIGHT"));
                    string simg = System.Text.Encoding.UTF8.GetString(RaportSettings.Rows[0].Field<byte[]>("SUMMARY"));
                    SummaryimageAsByteArray = ResizeImageFromStringToByteArrray(simg, 740, SummaryimageAsByteArrayHeight, 0);
                }
            }
            // Summary text is stored as RTF and is converted to HTML here; the note text is passed
            // on unchanged.
            string SummaryText = Rtf.ToHtml(RaportSettings.Rows[0].Field<string>("SUMMARYTEXT"));

            ReportBaseData rbd = new ReportBaseData()
            {
                BackGroundImage = BGimageAsByteArray,
                HeaderImage = HeaderimageAsByteArray,
                HeaderImageHeight = HeaderimageAsByteArrayHeight,
                FPHeaderImage = FPHeaderimageAsByteArray,
                FPHeaderImageHeight = FPHeaderimageAsByteArrayHeight,
                SummaryImage = SummaryimageAsByteArray,
                SummaryImageHeight = SummaryimageAsByteArrayHeight,
                SummaryText = SummaryText,
                NoteText = RaportSettings.Rows[0].Field<string>("NOTETEXT"),
                copyText = "Fenratra (ver. 1.0) © Calnorex Software Company. All rights reserved. Toate drepturile rezervate",
                title = RaportSettings.Rows[0].Field<string>("TITLE")
            };
            return rbd;
        }

        /// <summary>
        /// Class containing the base data used in the reports.
        /// </summary>
        public class ReportBaseData
        {
            public byte[] BackGroundImage { get; set; }
            public byte[] HeaderImage { get; set; }
            public int HeaderImageHeight { get; set; }
            public byte[] FPHeaderImage { get; set; }
            public int FPHeaderImageHeight { get; set; }
            public byte[] SummaryImage { get; set; }
            public int SummaryImageHeight { get; set; }
            public string SummaryText { get; set; }
            public string NoteText { get; set; }
            public string copyText { get; set; }
            public string title { get; set; }
        }

        /// <summary>
        /// The stream is not disposed, because GDI+ needs the source stream of Image.FromStream to
        /// stay open for the lifetime of the Image.
        /// </summary>
        public static Image byteArrayToImage(byte[] source)
        {
            MemoryStream memStream = new MemoryStream(source);
            Image image = Image.FromStream(memStream);
            return image;
        }

        /// <summary>
        /// Change image transparency
        /// </summary>
        /// <param name="Image">Transformed image</param>
        /// <param name="Value">New transparency value</param>
        public static Bitmap ChangeOpacity(Bitmap Image, int Value)
        {
            // Despite its name, this does not make the image see-through. The bottom matrix row
            // adds nval to red, green and blue and 1 to alpha, so the output is fully opaque and
            // lightened toward white. For example, Value 100 gives nval ≈ 0.39, which moves a pure
            // black pixel to roughly 39% grey.
            Bitmap bmpIn = Image;
            float nval = (Value) / 255f;
            Bitmap bmpOut = new Bitmap(bmpIn.Width, bmpIn.Height);
            Graphics g = Graphics.FromImage(bmpOut);
            float[][] mtx = new float[][]{
                 new float[] {1, 0, 0, 0, 0},
                 new float[] {0, 1, 0, 0, 0},
                 new float[] {0, 0, 1, 0, 0},
                 new float[] {0, 0, 0, 1, 0},
                 new float[] {nval, nval, nval, 1, 1}
                };
            ColorMatrix cm = new ColorMatrix(mtx);
            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(cm);
            // Drawing through ImageAttributes is what applies the colour matrix; the source bitmap
            // is left unchanged and a new bitmap is returned.
            g.DrawImage(bmpIn, new Rectangle(0, 0, bmpIn.Width, bmpIn.Height), 0, 0, bmpIn.Width, bmpIn.Height, GraphicsUnit.Pixel, ia);
            ia.Dispose();
            g.Dispose();
            return bmpOut;
        }

        /// <summary>
        /// Convert an image to byte[]
        /// </summary>
        public static byte[] ImageToByteArray(Image imageIn)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Output is always BMP, whatever the source format was, so callers receive
                // uncompressed bitmap bytes.
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Resize image
        /// </summary>
        /// <param name="image">Resized image</param>
        /// <param name="width">The width of the resized image</param>
        /// <param name="height">The height of the resized image</param>
        public static Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
        {
            // Stretches to exactly width×height with no aspect-ratio correction; for example a
            // 1000×300 logo at height 60 is squeezed to 740×60.
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Copies the source DPI, so the new bitmap reports the same physical resolution as the
            // original.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(image: destImage))
            {
                // SourceCopy writes pixels, including alpha, directly instead of blending them
                // onto the blank bitmap.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // TileFlipXY mirrors edge pixels for the bicubic filter, which keeps a faint
                    // border from appearing around the resized image.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            return destImage;
        }


        /// <summary>
        /// Pipeline from base64 text to BMP bytes: decode, resize to width×height, optionally
        /// lighten, then save. Invalid base64 throws FormatException, and bytes that are not an
        /// image throw from Image.FromStream.
        /// </summary>
        public static byte[] ResizeImageFromStringToByteArrray(string imageData, int width, int height, int transparency = 0)
        {
            byte[] PreFogyImgAsbyteArray = Convert.FromBase64String(imageData);
            Image PreFogyImgAsImg = byteArrayToImage(PreFogyImgAsbyteArray);
            Image PreFogyImgResizedAsImage = ResizeImage(PreFogyImgAsImg, width, height);
            // A transparency of 0 skips the colour step entirely, which is how header and summary
            // images (always passed 0) keep their colours.
            if (transparency != 0)
            {
                // Integer maths rescales a 0–100 setting to 0–250 before ChangeOpacity divides it
                // by 255. For example 40 → 10000/100 = 100 → about 0.39 added per channel, and 99
                // → 247.
                transparency = (250 * transparency) / 100;
                PreFogyImgResizedAsImage = ChangeOpacity((Bitmap)PreFogyImgResizedAsImage, transparency);
            }
            byte[] PreFogyImgResizedAsImageAsByteArry = ImageToByteArray(PreFogyImgResizedAsImage);

            return PreFogyImgResizedAsImageAsByteArry;
        }
    }
}
