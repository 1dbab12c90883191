using gfx;
namespace bc
{
internal unsafe class FolderDatabase_t : Native.Singleton_t<FolderDatabase_t>
{
private unsafe FolderDatabaseImpl_t* mImpl;
private DisplayGroup_t mGroup;
/// <summary>
/// The one folder database (see Module1.GetFolderDatabase): its native part and the library group
/// under which its folders and lists are shown.
/// </summary>
private unsafe FolderDatabase_t()
{
	mImpl = (FolderDatabaseImpl_t*)Module1.NewZeroedBlock((uint)sizeof(FolderDatabaseImpl_t));
	mGroup = new GroupTag_t(Module1.GetResManager2().GetString("Library"));
}
public unsafe void Initialize()
{
	// The group is registered with the display group manager before the native database is
	// initialized.
	Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);
	Module1.InitializeFolderDatabase(mImpl);
}
public DisplayGroup_t Group
{
	get
	{
		DisplayGroup_t ret = mGroup;
		return ret;
	}
}
/// <summary>
/// The library list with that list id, or null when there is none.
/// </summary>
public unsafe ListTag_t List(int aListId)
	=> Module1.FindListDisplayGroup(mImpl, &aListId) as ListTag_t;
public unsafe DisplayGroup_t AllData
{
	get
	{
		// The 'all data' list the folder database keeps (its list display group, which holds the
		// top-level lists and folders), the same group on each read.
		DisplayGroup_t ret = Module1.GetListDisplayGroup(mImpl);
		return ret;
	}
}
}
}
