/*
 * A delegate marked for C#-to-Lua calls, with int, out double and ref string parameters.
 */
using XLua;

[CSharpCallLua]
public delegate int TestOutDelegate(HotfixCalc calc, int a, out double b, ref string c);
