/*
 * Signature of a C# function callable from Lua. It takes the Lua state pointer and, as with Lua C
 * functions, returns an int count of results.
 */
using System;

namespace XLua.LuaDLL
{
	public delegate int lua_CSFunction(System.IntPtr L);
}
