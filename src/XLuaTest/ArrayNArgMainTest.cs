/*
 * A delegate and an interface, both marked for C#-to-Lua calls, that each take one System.Array.
 */
using UnityEngine;
using XLua;

namespace XLuaTest
{
    [CSharpCallLua]
    public delegate void ArrayAccess(System.Array arr);


    [CSharpCallLua]
    public interface IExchanger
    {
        void exchange(System.Array arr);
    }
    

}
