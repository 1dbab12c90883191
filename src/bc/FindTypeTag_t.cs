/*
 * Holds one search type read from a native item label: its item code, its name, an optional parent
 * tag and an optional native post-filter pointer. From these it derives its display text and the
 * kind of search to run.
 */
using unsafe_nint = mpl.IntPointer_t;

namespace bc
{
	internal class FindTypeTag_t
	{
	public enum SearchType_t
		{
			ePoint,
			eArea,
			eAddress,
			eGeocache,
			eNamedTrail
		}
		
	private int mItem;
	private string mName;
	private FindTypeTag_t mParent;
	private unsafe fnd.PointPostFilter_t* mPostFilter;
		
	public unsafe FindTypeTag_t(mpl.ItemLabel_t* aItemLabel,
				    FindTypeTag_t aParent)
	{
		mItem = (int)mpl.Map_t.ItemLabelItem(aItemLabel);
		mName = mpl.Map_t.ItemLabelLabel(aItemLabel).ToString();
		mParent = aParent;
	}
	
	public unsafe FindTypeTag_t(mpl.ItemLabel_t* aItemLabel)
	{
		mItem = (int)mpl.Map_t.ItemLabelItem(aItemLabel);
		mName = mpl.Map_t.ItemLabelLabel(aItemLabel).ToString();
	}
		
		/// <summary>
		/// With a parent, the text combines both names, as in "Lodging (Hotel)"; a tag with no
		/// parent shows just its name.
		/// </summary>
		public override string ToString()
		{
			if (mParent == null)
				return this.Name;
			if (this.Item <= mpl.Items_t.IMI_LANDCOVER_NEEDLELEAF)
				return mParent.ToString();	// Terrain is odd; "Terrain, Rocks" is not human language
			return(mParent.ToString() + " (" + this.Name + ")");
		}
		
		/// <summary>
		/// Replacing the name makes menus and display text show the filter's name rather than the
		/// label's.
		/// </summary>
		public unsafe void SetPostFilter(string aName, fnd.PointPostFilter_t* aFilter)
		{
			mName = aName;
			mPostFilter = aFilter;
		}
		
		public string Name
		{
			get { return mName; }
		}
		
		public FindTypeTag_t Parent
		{
			get { return mParent; }
		}
		
		public mpl.Items_t Item
		{
			get { return (mpl.Items_t)mItem; }
		}
		
		/// <summary>
		/// MI_AREAS is tested first and on the parent too, so a child of the areas item is an area
		/// search whatever its own code.
		/// </summary>
		public SearchType_t SearchType
		{
			get
			{
			SearchType_t type;
			
				if ((this.Item == mpl.Items_t.MI_AREAS)
				    || ((this.Parent != null) && (this.Parent.Item == mpl.Items_t.MI_AREAS)))
					type = SearchType_t.eArea;
				else if (this.Item == mpl.Items_t.MI_ADDRESS)
					type = SearchType_t.eAddress;
				else if (this.Item == mpl.Items_t.MI_GEOCACHE)
					type = SearchType_t.eGeocache;
				else if (this.Item == mpl.Items_t.MI_NAMED_TRAIL)
					type = SearchType_t.eNamedTrail;
				else
					type = SearchType_t.ePoint;
				return type;
			}
		}
		
		public unsafe fnd.PointPostFilter_t* PostFilter
		{
			get { return mPostFilter; }
		}
	}
}
