/*
 * Static holder for the active file-exchange settings, which are a result folder and a worklist
 * folder, each with a file pattern that defaults to *.* and worklist.csv.
 */
namespace FENRATRA.communication
{
    public static class FileConnectionData
    {
        public static FileCommData CurentFileData { get; set; }
    }

    public class FileCommData
    {
        public string ResultFolder { get; set; }

        public string ResultPattern { get; set; } = "*.*";

        public string WorklistFolder { get; set; }

        public string WorklistPattern { get; set; } = "worklist.csv";

    }
}
