// Stand-in for the C++/CLI module-loading support types (<msclr/...> startup code).
namespace NativeModuleLoading
{
	internal enum Progress
	{
		NotStarted,
		Started,
		Finished
	}

	internal struct LanguageSupport { }
}

namespace ClrPlacement
{
	internal struct __clr_placement_new_t { }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct HandleSlot { }

internal struct HINSTANCE__ { }
