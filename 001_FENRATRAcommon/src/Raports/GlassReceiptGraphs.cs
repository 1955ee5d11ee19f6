/*
 * Maps a numeric text value to one of a set of Base64-encoded images held in static strings and
 * returns the decoded bytes. returnGraph normalises and parses the text, then picks the field for
 * the 2.5-wide band the number falls into, from above 0 up to 180. It hands that string to
 * StrToByteArrray, which does the Base64 decoding. Anything that fails to parse or lies outside
 * the bands gets the Blank image. The fields are shared static state read on every call, so each
 * must hold valid Base64 text before returnGraph is used, or the decode throws.
 */
using System;
using System.Globalization;

namespace FENRATRA.common.Raports
{
    public static partial class GlassReceiptGraphs
    {
        /// <summary>
        /// Returned whenever no band matches: unparsable text, zero, negative numbers and values
        /// above 180.
        /// </summary>
        static string Blank;
        /// <summary>
        /// Each G field is the image for the band ending at the number in its name, with an
        /// underscore standing for the decimal point. G2_5 covers values above 0 up to 2.5, G5
        /// covers above 2.5 up to 5, and so on. There is no G112_5 or G132_5 field.
        /// </summary>
        static string G2_5;
        static string G5;
        static string G7_5;
        static string G10;
        static string G12_5;
        static string G15;
        static string G17_5;
        static string G20;
        static string G22_5;
        static string G25;
        static string G27_5;
        static string G30;
        static string G32_5;
        static string G35;
        static string G37_5;
        static string G40;
        static string G42_5;
        static string G45;
        static string G47_5;
        static string G50;
        static string G52_5;
        static string G55;
        static string G57_5;
        static string G60;
        static string G62_5;
        static string G65;
        static string G67_5;
        static string G70;
        static string G72_5;
        static string G75;
        static string G77_5;
        static string G80;
        static string G82_5;
        static string G85;
        static string G87_5;
        static string G90;
        static string G92_5;
        static string G95;
        static string G97_5;
        static string G100;
        static string G102_5;
        static string G105;
        static string G107_5;
        static string G110;
        static string G115;
        static string G117_5;
        static string G120;
        static string G122_5;
        static string G125;
        static string G127_5;
        static string G130;
        static string G135;
        static string G137_5;
        static string G140;
        static string G142_5;
        static string G145;
        static string G147_5;
        static string G150;
        static string G152_5;
        static string G155;
        static string G157_5;
        static string G160;
        static string G162_5;
        static string G165;
        static string G167_5;
        static string G170;
        static string G172_5;
        static string G175;
        static string G177_5;
        static string G180;

        /// <summary>
        /// Returns freshly decoded image bytes for the value's band. A null value throws
        /// NullReferenceException at Replace before any parsing takes place.
        /// </summary>
        public static byte[] returnGraph(string value)
        {
            // TryParse overwrites this initial value and sets it to zero on failure, so the flag
            // d, not a, decides which path runs.
            decimal a = 0.0m;
            // Commas are turned into dots so that "12,5" and "12.5" are read the same way.
            // TryParse uses the invariant culture, so the dot is always read as the decimal
            // point. Text with a comma used as a thousands separator becomes a dot and is read
            // as a decimal point too.
            bool d = Decimal.TryParse(value.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out a);
            // NumberStyles.Number accepts surrounding whitespace, a leading or trailing sign and
            // thousands separators, so " -3 " parses to -3 and then matches no band. "1,250.5"
            // becomes "1.250.5", which has two decimal points, fails to parse and gives Blank.
            if (d)
            {
                // Bands exclude the lower bound and include the upper one. For example, 12.5
                // returns G12_5 while 12.51 falls to G15, and "7,6" becomes 7.6 and returns G10.
                // Tests run in ascending order and the first match returns, and because decimal
                // comparisons are exact no value slips between two bands. Two bands reuse an
                // earlier field: above 110 up to 112.5 returns G12_5, and above 130 up to 132.5
                // returns G32_5. Those values therefore produce the same bytes as 10 to 12.5 and
                // 30 to 32.5.
                if (a > 0.0m && a <= 2.5m)
                    return StrToByteArrray(G2_5);
                else if (a > 2.5m && a <= 5.0m)
                    return StrToByteArrray(G5);
                else if (a > 5.0m && a <= 7.5m)
                    return StrToByteArrray(G7_5);
                else if (a > 7.5m && a <= 10m)
                    return StrToByteArrray(G10);
                else if (a > 10m && a <= 12.5m)
                    return StrToByteArrray(G12_5);
                else if (a > 12.5m && a <= 15m)
                    return StrToByteArrray(G15);
                else if (a > 15m && a <= 17.5m)
                    return StrToByteArrray(G17_5);
                else if (a > 17.5m && a <= 20m)
                    return StrToByteArrray(G20);
                else if (a > 20m && a <= 22.5m)
                    return StrToByteArrray(G22_5);
                else if (a > 22.5m && a <= 25m)
                    return StrToByteArrray(G25);
                else if (a > 25m && a <= 27.5m)
                    return StrToByteArrray(G27_5);
                else if (a > 27.5m && a <= 30m)
                    return StrToByteArrray(G30);
                else if (a > 30m && a <= 32.5m)
                    return StrToByteArrray(G32_5);
                else if (a > 32.5m && a <= 35m)
                    return StrToByteArrray(G35);
                else if (a > 35m && a <= 37.5m)
                    return StrToByteArrray(G37_5);
                else if (a > 37.5m && a <= 40m)
                    return StrToByteArrray(G40);
                else if (a > 40m && a <= 42.5m)
                    return StrToByteArrray(G42_5);
                else if (a > 42.5m && a <= 45m)
                    return StrToByteArrray(G45);
                else if (a > 45m && a <= 47.5m)
                    return StrToByteArrray(G47_5);
                else if (a > 47.5m && a <= 50m)
                    return StrToByteArrray(G50);
                else if (a > 50m && a <= 52.5m)
                    return StrToByteArrray(G52_5);
                else if (a > 52.5m && a <= 55m)
                    return StrToByteArrray(G55);
                else if (a > 55m && a <= 57.5m)
                    return StrToByteArrray(G57_5);
                else if (a > 57.5m && a <= 60m)
                    return StrToByteArrray(G60);
                else if (a > 60m && a <= 62.5m)
                    return StrToByteArrray(G62_5);
                else if (a > 62.5m && a <= 65m)
                    return StrToByteArrray(G65);
                else if (a > 65m && a <= 67.5m)
                    return StrToByteArrray(G67_5);
                else if (a > 67.5m && a <= 70m)
                    return StrToByteArrray(G70);
                else if (a > 70m && a <= 72.5m)
                    return StrToByteArrray(G72_5);
                else if (a > 72.5m && a <= 75m)
                    return StrToByteArrray(G75);
                else if (a > 75m && a <= 77.5m)
                    return StrToByteArrray(G77_5);
                else if (a > 77.5m && a <= 80m)
                    return StrToByteArrray(G80);
                else if (a > 80m && a <= 82.5m)
                    return StrToByteArrray(G82_5);
                else if (a > 82.5m && a <= 85m)
                    return StrToByteArrray(G85);
                else if (a > 85m && a <= 87.5m)
                    return StrToByteArrray(G87_5);
                else if (a > 87.5m && a <= 90m)
                    return StrToByteArrray(G90);
                else if (a > 90m && a <= 92.5m)
                    return StrToByteArrray(G92_5);
                else if (a > 92.5m && a <= 95m)
                    return StrToByteArrray(G95);
                else if (a > 95m && a <= 97.5m)
                    return StrToByteArrray(G97_5);
                else if (a > 97.5m && a <= 100m)
                    return StrToByteArrray(G100);
                else if (a > 100m && a <= 102.5m)
                    return StrToByteArrray(G102_5);
                else if (a > 102.5m && a <= 105m)
                    return StrToByteArrray(G105);
                else if (a > 105m && a <= 107.5m)
                    return StrToByteArrray(G107_5);
                else if (a > 107.5m && a <= 110m)
                    return StrToByteArrray(G110);
                else if (a > 110m && a <= 112.5m)
                    return StrToByteArrray(G12_5);//Указва се като параметър, за да не се повтаря кода
                else if (a > 112.5m && a <= 115m)
                    return StrToByteArrray(G115);
                else if (a > 115m && a <= 117.5m)
                    return StrToByteArrray(G117_5);
                else if (a > 117.5m && a <= 120m)
                    return StrToByteArrray(G120);
                else if (a > 120m && a <= 122.5m)
                    return StrToByteArrray(G122_5);
                else if (a > 122.5m && a <= 125m)
                    return StrToByteArrray(G125);
                else if (a > 125m && a <= 127.5m)
                    return StrToByteArrray(G127_5);
                else if (a > 127.5m && a <= 130m)
                    return StrToByteArrray(G130);
                else if (a > 130m && a <= 132.5m)
                    return StrToByteArrray(G32_5);//Указва се като параметър, за да не се повтаря кода
                else if (a > 132.5m && a <= 135m)
                    return StrToByteArrray(G135);
                else if (a > 135m && a <= 137.5m)
                    return StrToByteArrray(G137_5);
                else if (a > 137.5m && a <= 140m)
                    return StrToByteArrray(G140);
                else if (a > 140m && a <= 142.5m)
                    return StrToByteArrray(G142_5);
                else if (a > 142.5m && a <= 145m)
                    return StrToByteArrray(G145);
                else if (a > 145m && a <= 147.5m)
                    return StrToByteArrray(G147_5);
                else if (a > 147.5m && a <= 150m)
                    return StrToByteArrray(G150);
                else if (a > 150m && a <= 152.5m)
                    return StrToByteArrray(G152_5);
                else if (a > 152.5m && a <= 155m)
                    return StrToByteArrray(G155);
                else if (a > 155m && a <= 157.5m)
                    return StrToByteArrray(G157_5);
                else if (a > 157.5m && a <= 160m)
                    return StrToByteArrray(G160);
                else if (a > 160m && a <= 162.5m)
                    return StrToByteArrray(G162_5);
                else if (a > 162.5m && a <= 165m)
                    return StrToByteArrray(G165);
                else if (a > 165m && a <= 167.5m)
                    return StrToByteArrray(G167_5);
                else if (a > 167.5m && a <= 170m)
                    return StrToByteArrray(G170);
                else if (a > 170m && a <= 172.5m)
                    return StrToByteArrray(G172_5);
                else if (a > 172.5m && a <= 175m)
                    return StrToByteArrray(G175);
                else if (a > 175m && a <= 177.5m)
                    return StrToByteArrray(G177_5);
                else if (a > 177.5m && a <= 180m)
                    return StrToByteArrray(G180);

                // Reached when parsing succeeded but the number is 0 or less, or above 180. For
                // example, 180 returns G180 but 180.01 arrives here.
                return StrToByteArrray(Blank);
            }
            else
            {
                // A parse failure, such as empty text or letters, also yields Blank rather than
                // throwing.
                return StrToByteArrray(Blank);
            }
        }

        /// <summary>
        /// The single decode point for every return in returnGraph. Nothing is cached, so each call
        /// decodes the whole string again.
        /// </summary>
        private static byte[] StrToByteArrray(string imageData)
        {
            // FromBase64String throws ArgumentNullException for a null field and FormatException
            // for text that is not valid Base64. Neither is caught here, so both reach
            // returnGraph's caller. Each call yields a new array, so a caller changing the bytes
            // does not affect later results.
            byte[] imageBytes = Convert.FromBase64String(imageData);
            return imageBytes;
        }
    }
}
