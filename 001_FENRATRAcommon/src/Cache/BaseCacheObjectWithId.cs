/*
 * Holds an identifier and name from a DataRow's ID and NAME columns, keeping the identifier as
 * text whatever the column type. Equality compares both fields, and the hash uses Id.
 */
using System.Data;

namespace FENRATRA.common.Cache
{
    public class BaseCacheObjectWithId
    {
        public BaseCacheObjectWithId()
        {

        }

        public BaseCacheObjectWithId(DataRow fromDataRow)
        {
            // A numeric ID of 42 is stored as "42", and a DBNull cell becomes an empty string.
            this.Id = fromDataRow["ID"].ToString();
            this.Name = fromDataRow["NAME"].ToString();
        }

        public string Id { get; set; }
        public string Name { get; set; }

        public bool Equals(BaseCacheObjectWithId other)
        {
            if (this.Id != other.Id || this.Name != other.Name)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            BaseCacheObjectWithId objType = obj as BaseCacheObjectWithId;
            if (objType == null)
                return false;
            else
                return Equals(objType);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
