/*
 * Holds one analyser's id, name, protocol id and a flag about sending without results.
 */
namespace FENRATRA.communication
{
    public class DeviceData
    {
        public int DeviceId { get; set; }
        public string DeviceName { get; set; }
        public bool SendWithoutResulst { get; set; }
        public string ProtocolId { get; set; }
    }
}
