/*
 * A one-byte struct marked for GC-optimized access from Lua.
 */
namespace XLuaTest
{
    using XLua;

    [LuaCallCSharp(GenFlag.GCOptimize)]
	public struct Pedding {
		public byte c;
	}
}
