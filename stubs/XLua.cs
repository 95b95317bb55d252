// Stand-in for the xLua plug-in, not its code: the attributes and types that the declarations in
// src/ name, as empty declarations. No Lua runtime.
using System;

namespace XLua
{
	public class LuaCallCSharpAttribute : Attribute { public LuaCallCSharpAttribute(GenFlag flag) { } }
	public class CSharpCallLuaAttribute : Attribute { }
	public class HotfixDelegateAttribute : Attribute { }
	public class LuaTable { }
}

namespace XLuaTest
{
	public struct MyStruct { }
}

public class HotfixCalc { }
public struct StructTest { }
