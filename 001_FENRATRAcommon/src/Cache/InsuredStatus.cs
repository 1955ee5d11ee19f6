/*
 * Status code and text, read from a DataRow's CODE and DESCRIPTION columns or from a patient data
 * pack.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class InsuredStatus : BaseCacheObjectWithCodeDesc
    {
        public InsuredStatus()
        {

        }

        public InsuredStatus(DataRow fromDataRow)
            : base(fromDataRow)
        {

        }

        public InsuredStatus(PatientDataPack savedData)
        {
            // The code is tested for empty and the text for "0"; either case gives Code "0" and an
            // empty Name.
            if (savedData.IStatusCode.ToString() != "" && savedData.IStatusText.ToString() != "0")
            {
                this.Code = savedData.IStatusCode;
                this.Name = savedData.IStatusText;
            }
            else
            {
                this.Code = "0";
                this.Name = "";

            }
        }
    }
}
