/*
 * Singleton that staggers button animation start times, with each item starting AnimationDistance
 * (0.1) after the one before it.
 */
using UnityEngine;

public class ButtonAnimationSys {

    private static ButtonAnimationSys ba = new ButtonAnimationSys();

    private float animationDistance = 0.1f;
    public float AnimationDistance { get { return animationDistance; } }
   

    public static ButtonAnimationSys getInstance()
    {
        return ba;
    }

    /// <summary>
    /// For initTime 0.5 and currentNum 3 this returns 0.5 + 2 × 0.1 = 0.7, and currentNum 1 returns
    /// initTime unchanged.
    /// </summary>
    public float getTime(float initTime = 0f, float currentNum = 0f)
    {
        return initTime + ((currentNum - 1f) * AnimationDistance);
    }
	
}
