using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

[Flags]
public enum tk2dTileFlags
{
    None = 0,
    FlipX = (1 << 24),
    FlipY = (1 << 25),
    Rot90 = (1 << 26)
}

namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}
