/*
 * Adds one settable string property, RemainingInput, to a reception.
 */
namespace FENRATRA.communication
{
    public interface IReceptionWithRemainingInput
    {
        string RemainingInput { get; set; }
    }
}
