/*
 * Type code and text, read from a DataRow's CODE and DESCRIPTION columns or from a patient data
 * pack.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class InsuredType:BaseCacheObjectWithCodeDesc
    {
        public InsuredType()
        {

        }

        public InsuredType(DataRow fromDataRow)
            : base(fromDataRow)
        {

        }

        public InsuredType(PatientDataPack savedData)
        {
            // The code is tested for empty and the text for "0"; either case gives Code "0" and an
            // empty Name.
            if (savedData.ITypeCode.ToString() != "" && savedData.ITypeText.ToString() != "0")
            {
                this.Code = savedData.ITypeCode;
                this.Name = savedData.ITypeText;
            }
            else
            {
                this.Code = "0";
                this.Name = "";

            }
        }
    }
}
