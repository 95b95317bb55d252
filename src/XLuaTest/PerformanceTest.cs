/*
 * C#-to-Lua delegate signatures that each take and return one value of the same type: int,
 * decimal, Vector3 or MyStruct.
 */
using UnityEngine;
using XLua;

namespace XLuaTest
{
    [CSharpCallLua]
    public delegate int IntParam(int p);

    [CSharpCallLua]
    public delegate decimal DecimalParam(decimal p);

    [CSharpCallLua]
    public delegate Vector3 Vector3Param(Vector3 p);

    [CSharpCallLua]
    public delegate MyStruct CustomValueTypeParam(MyStruct p);
}
