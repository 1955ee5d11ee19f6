/*
 * Holds a code and display name, read from the CODE and NAME columns of a DataRow or set directly.
 * Equality compares both fields, while the hash uses Code alone, so equal objects always hash
 * alike as dictionary keys need.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class BaseCacheObjectWithCode
    {
        public BaseCacheObjectWithCode()
        {

        }

        public BaseCacheObjectWithCode(DataRow fromDataRow)
        {
            this.Code = fromDataRow["CODE"].ToString();
            this.Name = fromDataRow["NAME"].ToString();
        }

        public string Code { get; set; }
        public string Name { get; set; }

        public bool Equals(BaseCacheObjectWithCode other)
        {
            if (this.Code != other.Code || this.Name != other.Name)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            BaseCacheObjectWithCode objType = obj as BaseCacheObjectWithCode;
            if (objType == null)
                return false;
            else
                return Equals(objType);
        }

        public override int GetHashCode()
        {
            // Two objects with the same Code but different Names get the same hash yet are
            // unequal.
            return this.Code.GetHashCode();
        }
    }
}
