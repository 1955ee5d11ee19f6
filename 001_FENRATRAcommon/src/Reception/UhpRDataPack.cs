/*
 * Holds a flag for all harvest points alongside one string of harvest point IDs.
 */
namespace FENRATRA.common.Reception
{
    public class UHPRDataPack
    {
        public bool AllHarvestPoints { get; set; }
        public string HarvestPointIDs { get; set; }
    }
}
