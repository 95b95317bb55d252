/*
 * Configuration contract that supplies a list of types through ReflectionUse.
 */
using System;
using System.Collections.Generic;
using IntPtr = System.IntPtr;

namespace XLua
{
    public interface ReflectionConfig
    {
        List<Type> ReflectionUse { get; }
    }
}
