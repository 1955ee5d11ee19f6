/*
 * Static slots holding the current analyser record and a free-form communication string.
 */
namespace FENRATRA.communication
{
    public static class DeviceDataManager
    {
        public static DeviceData CurrentDeviceData { get; set; }

        public static string SpecialCommunicationData { get; set; }

    }
}
