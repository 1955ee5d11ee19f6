/*
 * Parsed query record; QueryMessage fills PatientId from the Q line.
 */
namespace FENRATRA.communication.messages.MaglumiX8ASTM.Output
{
    public class Query : OutputBase
    {
        public Query() { }

        public string PatientId { get; set; }
    }
}
