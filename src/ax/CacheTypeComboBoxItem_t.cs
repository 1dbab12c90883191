/*
 * One combo box entry: a geocache type value plus the name that ToString shows in the list.
 */
namespace ax
{    
    internal class CacheTypeComboBoxItem_t
    {
        ///<remarks>Constructors</remarks>
        
        public CacheTypeComboBoxItem_t( uint aCacheType, string aCacheTypeName )
        {
            // The uint is kept as an int; unchecked by default, so values above int.MaxValue turn
            // negative.
            this.mOpenCacheType = ( int )aCacheType;
            this.mName = aCacheTypeName;
        }

        ///<remarks>Methods</remarks>
        
	    public override string ToString()
	    {
		    string cacheTypeString = this.mName;
		    return cacheTypeString;
	    }
	    
        ///<remarks>Instance variables</remarks>
        
        public int mOpenCacheType;
        public string mName;
    } // CacheTypeComboBoxItem_t
} // ax
