/*
 * Harvest point identifier and name, loaded from a DataRow or from either of two saved ticket data
 * types, which both map the same way.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class HarvestPointLab : BaseCacheObjectWithId
    {
        public HarvestPointLab()
        {

        }

        public HarvestPointLab(DataRow fromDataRow)
            : base(fromDataRow)
        {

        }

        public HarvestPointLab(sendingTicketData savedData)
        {
            // HarvestPointID is compared as text, so 17 gives Id "17", while empty or "0" gives Id
            // "0" and an empty Name.
            if (savedData.HarvestPointID.ToString() != "" && savedData.HarvestPointID.ToString() != "0")
            {
                this.Id = savedData.HarvestPointID.ToString();
                this.Name = savedData.HarvestPointName;
            }
            else
            {
                this.Id = "0";
                this.Name = "";

            }
        }

        public HarvestPointLab(petsendingTicketData savedData)
        {
            // Same rule as the constructor for the other ticket data type.
            if (savedData.HarvestPointID.ToString() != "" && savedData.HarvestPointID.ToString() != "0")
            {
                this.Id = savedData.HarvestPointID.ToString();
                this.Name = savedData.HarvestPointName;
            }
            else
            {
                this.Id = "0";
                this.Name = "";

            }
        }
    }
}
