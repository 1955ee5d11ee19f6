/*
 * Holds a code and a name, taking the name from a DataRow's DESCRIPTION column rather than NAME.
 * Objects compare by both fields and hash by Code alone.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class BaseCacheObjectWithCodeDesc
    {
        public BaseCacheObjectWithCodeDesc()
        {

        }

        /// <summary>
        /// Both columns must exist in the row's table, and a DBNull cell becomes an empty string
        /// through ToString.
        /// </summary>
        public BaseCacheObjectWithCodeDesc(DataRow fromDataRow)
        {
            this.Code = fromDataRow["CODE"].ToString();
            this.Name = fromDataRow["DESCRIPTION"].ToString();
        }

        public string Code { get; set; }
        public string Name { get; set; }

        public bool Equals(BaseCacheObjectWithCodeDesc other)
        {
            if (this.Code != other.Code || this.Name != other.Name)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            BaseCacheObjectWithCodeDesc objType = obj as BaseCacheObjectWithCodeDesc;
            if (objType == null)
                return false;
            else
                return Equals(objType);
        }

        public override int GetHashCode()
        {
            // Objects that differ only in Name share a hash yet are unequal.
            return this.Code.GetHashCode();
        }
    }
}
