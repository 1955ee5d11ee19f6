namespace FENRATRA.communication.messages.RaytoRAC050.Output
{
    /// <summary>
    /// Shared parse output. It is the WondFo one: FromBase copies only the control id.
    /// </summary>
    public class OutputBase : WondFo.Output.OutputBase
    {
    }
}
