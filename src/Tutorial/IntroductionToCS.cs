/*
 * Sample types for Lua interop: a plain struct, an enum, and an interface with an add method.
 */
using XLua;

namespace Tutorial 
{
	public struct Param1
	{
		public int x;
		public string y;
	}

	[LuaCallCSharp(GenFlag.No)]
	public enum TestEnum {E1, E2}

	[LuaCallCSharp(GenFlag.No)]
	public interface Calc
	{
		int add(int a, int b);
	}
}
