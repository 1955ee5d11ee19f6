namespace FENRATRA.communication.messages.Urit80xx
{
    /// <summary>
    /// The Urit80xx header is read as the Urit51xx one.
    /// </summary>
    public class MessageBase<T> : Urit51xx.MessageBase<T>
        where T : Urit51xx.Output.OutputBase, new()
    {
    }
}
