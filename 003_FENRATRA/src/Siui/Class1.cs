/*
 * Declares an empty public class with no members or behavior.
 */
namespace FENRATRA.Siui;

public class Class1
{
}
