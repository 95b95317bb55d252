/*
 * Contracts that supply type lists for Lua-to-C# and C#-to-Lua bindings, blacklisted members,
 * GC-optimized types with extra properties, and the generation and hotfix mode flags.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public interface GenConfig
    {
        List<Type> LuaCallCSharp { get; }

        List<Type> CSharpCallLua { get; }

        List<List<string>> BlackList { get; }
    }

    public interface GCOptimizeConfig
    {
        List<Type> TypeList { get; }

        Dictionary<Type, List<string>> AdditionalProperties { get; }
    }

    public enum GenFlag
    {
        No,
        GCOptimize,
    }

    public enum HotfixFlag
    {
        Stateless,
        Stateful,
    }
}
