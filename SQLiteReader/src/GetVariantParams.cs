/*
 * Holds a group of public fields that travel together as one parameter object, with no behavior of
 * its own.
 */
namespace SQLiteReader
{
    public class GetVariantParams
    {
        #region Public Members

        public long m_intFirstVarint;
        public int m_intCount;
        public long VarintValue;
        public string m_strBitString;
        #endregion
    }
}
