/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace FENRATRA.common.Reception
{
    public class UserHarvestPointRightData
    {
    }
}
