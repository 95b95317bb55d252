/*
 * Exposes handheld vibration to Lua scripts through XLua.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class Vibrate {
    
    [LuaCallCSharp(GenFlag.No)]
    public static void VibrateFunc() {
        Handheld.Vibrate();  
    }
    
}
