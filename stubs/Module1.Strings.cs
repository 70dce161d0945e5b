// Stand-in thunks (Module1) for the C++ runtime: the characters of a native wide string.
internal unsafe partial class Module1
{
	internal static char* NativeCharBuffer_GetChars(std.NativeCharBuffer* text) => text->c_str();
}
