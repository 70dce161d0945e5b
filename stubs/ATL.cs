// Stand-in for the parts of ATL (Active Template Library) that Module1.cs names.
namespace ATL
{
	public struct CAtlException { public int m_hr; }
	public struct IAtlStringMgr { }
	public struct CAtlStringMgr { }
	public struct CAtlStringMgrStaticInitializer { }
	public unsafe struct AtlBlockP { public void* m_pData; }
	public unsafe struct AtlBlockQ { public void* m_pData; }
}

namespace ATL.ATLImplementationDetails
{
}
