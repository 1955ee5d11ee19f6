/*
 * Holds one smart device id in a static property shared by the whole process.
 */
namespace SmartCommunicator
{
    public static class SmartDeviceData
    {
        public static string SmartDeviceId { get; set; }
    }
}
