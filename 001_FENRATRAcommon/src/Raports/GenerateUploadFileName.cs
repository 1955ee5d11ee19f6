/*
 * Builds an upload file name from an ID, a program type and a hex key.
 */
namespace FENRATRA.common.Raports
{
    public class GenerateUploadFileName
    {
        public static string GenerateFileName(int BirthYear,string sex, int ID, string programtype) {
            int signature = 0;
            if (sex == "M") {
                signature = 555;
            }
            else if (sex == "F") {
                signature = 565;
            }
            else if (sex == "I"){
                signature = 575;
            }
            // Example: sex "M", ID 10, BirthYear 1990 gives 555+30+1990=2575, hex "A0F"; other sex
            // codes add 0.
            int key = signature+ID*3+BirthYear;
            return ID.ToString() + programtype + key.ToString("X");
        }
    }
}
