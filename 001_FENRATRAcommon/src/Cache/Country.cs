/*
 * Country code and name, built from a DataRow or from saved ticket data.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class Country : BaseCacheObjectWithCode
    {
        public Country()
        {

        }

        public Country(DataRow fromDataRow)
            : base(fromDataRow)
        {

        }

        public Country(sendingTicketData savedData)
        {
            // A NationalCardCountry that is empty or "0" counts as no country, stored as Code "0"
            // with an empty Name.
            if (savedData.NationalCardCountry.ToString() != "" && savedData.NationalCardCountry.ToString() != "0")
            {
                this.Code = savedData.NationalCardCountry;
                this.Name = savedData.NationalCardCountryName;
            }
            else
            {
                this.Code = "0";
                this.Name = "";

            }
        }
    }
}
