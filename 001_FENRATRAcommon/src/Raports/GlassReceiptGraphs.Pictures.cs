namespace FENRATRA.common.Raports
{
    public static partial class GlassReceiptGraphs
    {
        /// <summary>
        /// A 1x1 white PNG, as Base64. The axis pictures are not part of the sources, so every band
        /// shows this blank placeholder until the real pictures are put in its place.
        /// </summary>
        private const string BlankPicture = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4//8/AAX+Av4zEpUUAAAAAElFTkSuQmCC";

        static GlassReceiptGraphs()
        {
            Blank = G2_5 = G5 = G7_5 = G10 = G12_5 = G15 = G17_5 = G20 = G22_5 = G25 = G27_5 = G30 =
                G32_5 = G35 = G37_5 = G40 = G42_5 = G45 = G47_5 = G50 = G52_5 = G55 = G57_5 = G60 =
                G62_5 = G65 = G67_5 = G70 = G72_5 = G75 = G77_5 = G80 = G82_5 = G85 = G87_5 = G90 =
                G92_5 = G95 = G97_5 = G100 = G102_5 = G105 = G107_5 = G110 = G115 = G117_5 = G120 =
                G122_5 = G125 = G127_5 = G130 = G135 = G137_5 = G140 = G142_5 = G145 = G147_5 = G150 =
                G152_5 = G155 = G157_5 = G160 = G162_5 = G165 = G167_5 = G170 = G172_5 = G175 = G177_5 =
                G180 = BlankPicture;
        }
    }
}
