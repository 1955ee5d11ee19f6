/*
 * Payer identifier and name, from a DataRow's ID and NAME columns or from either of two saved
 * ticket data types.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class PartnerForDecont : BaseCacheObjectWithId
    {
        public PartnerForDecont()
        {

        }

        public PartnerForDecont(DataRow fromDataRow)
            : base(fromDataRow)
        {

        }


        public PartnerForDecont(sendingTicketData savedData)
        {
            // payerID is compared as text, so 8 gives Id "8", while empty or "0" gives Id "0" and
            // an empty Name.
            if (savedData.payerID.ToString() != "" && savedData.payerID.ToString() != "0")
            {
                this.Id = savedData.payerID.ToString();
                this.Name = savedData.payerName;
            }
            else
            {
                this.Id = "0";
                this.Name = "";

            }
        }

        public PartnerForDecont(petsendingTicketData savedData)
        {
            // Same mapping as the constructor for the other ticket data type.
            if (savedData.payerID.ToString() != "" && savedData.payerID.ToString() != "0")
            {
                this.Id = savedData.payerID.ToString();
                this.Name = savedData.payerName;
            }
            else
            {
                this.Id = "0";
                this.Name = "";

            }
        }

    }
}
