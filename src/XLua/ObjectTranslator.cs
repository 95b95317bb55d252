/*
 * Delegates that convert, or check convertibility of, the value at stack index idx of Lua state L.
 */
using System;
using IntPtr = System.IntPtr;

namespace XLua
{
    public delegate object ObjectCast(IntPtr L, int idx, object target);
    public delegate bool ObjectCheck(IntPtr L, int idx);
}
