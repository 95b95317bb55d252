/*
 * Sample enum exposed to Lua, plus a C#-to-Lua delegate that takes and returns a MyEnum.
 */
using UnityEngine;
using XLua;

namespace XLuaTest
{ 
    [LuaCallCSharp(GenFlag.No)]
    public enum MyEnum 
    {
        E1,
        E2
    }

	[CSharpCallLua]
	public delegate MyEnum EnumParam(MyEnum p);

}
