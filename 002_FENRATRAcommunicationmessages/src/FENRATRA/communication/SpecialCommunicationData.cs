/*
 * Static slot holding one free-form communication string for the program.
 */
namespace FENRATRA.communication
{
	public static class SpecialCommunicationData
	{
		public static string SpecialData { get; set; }
	}
}
