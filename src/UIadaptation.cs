/*
 * Static helpers that compare the current screen with a 960×640 reference and with the 16:9 and
 * 4:3 ratios, and also hold fixed layout constants.
 */
using UnityEngine;
using System;

public class UIadaptation {
    public UIadaptation()
    {
       
        
    }

    /// <summary>
    /// 相对于基准分辨率，当前缩放比纵向和横向各为多少，支持返回xy
    /// </summary>
    /// <returns></returns>
    public static Vector2 getXY()
    {
        float standardWidth = 960f;
        float standardHeight = 640f;

        // Cross-multiplying compares aspect ratios without dividing. realWidth ≥ realHeight
        // exactly when the screen is at least as wide as 3:2.
        float realWidth = standardHeight * UnityEngine.Screen.width;
        float realHeight  = standardWidth * UnityEngine.Screen.height;

        // A 960×640 screen, or a zero-sized one, returns (1, 1) here.
        if (realWidth.Equals(realHeight))
        {
            return new Vector2(1, 1);
        }

        float xNum, yNum;

        // For 1920×1080, realWidth is 1,228,800 and realHeight is 1,036,800, giving (1, 0.84375).
        if (realWidth >= realHeight)
        {
            xNum = 1f;
            yNum = realHeight / realWidth;
        }
        else
        {
            yNum= 1f;
            xNum = realWidth / realHeight;
        }

        return new Vector2(xNum, yNum);
    }
    /// <summary>
    /// 相对于基准分辨率，当前缩放比始终较小的那个
    /// </summary>
    /// <returns></returns>
    public static float getOnly()
    {
        float standardWidth = 960f;
        float standardHeight = 640f;

        float realWidth = standardHeight * UnityEngine.Screen.width;
        float realHeight = standardWidth * UnityEngine.Screen.height;


        float xNum, yNum;

        // Returns the component that is not 1, which is the smaller scale; at exactly 3:2 it
        // returns 1.
        if (realWidth >= realHeight)
        {
            xNum = 1f;
            yNum = realHeight / realWidth;
            return yNum;
        }
        else
        {
            yNum = 1f;
            xNum = realWidth / realHeight;
            return xNum;
        }


    }
    /// <summary>
    /// 屏幕的宽高比是否大于16/9
    /// </summary>
    public static bool IsScreenAbove16_9
    {
        get
        {
            double a = Screen.width;
            double b = Screen.height;
            // The test is strict, so exactly 16:9 (1920×1080 gives 17280 = 17280) returns false.
            if (a * 9 > b * 16)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 实际屏幕的宽高比
    /// </summary>
    public static float ScreenRate
    {
        get
        {
            float a = Screen.width;
            float b = Screen.height;
            return a / b;
        }
    }
    /// <summary>
    /// 屏幕高度被16/9分割后相对于原高度的比率
    /// </summary>
    public static float ScreenScale_Base16_9
    {
        get
        {
            float a = Screen.width;
            float b = Screen.height;
            // For 1920×1080 this returns 1, and for 2340×1080 it returns about 2.1667 / 1.7778 ≈
            // 1.219.
            return a / b / (16f / 9f);

        }
    }
    /// <summary>
    /// 屏幕高度被4/3分割后相对于原高度的比率
    /// </summary>
    public static float ScreenScale_Base4_3
    {
        get
        {
            float a = Screen.width;
            float b = Screen.height;
            // For 1024×768 this returns 1, and wider screens give values above 1.
            return a / b / (4f / 3f);
        }
    }
    /// <summary>
    /// 屏幕左下角是第几分屏
    /// </summary>
    public static Vector2 ScreenOrigin
    {
        get
        {
            return new Vector2(12.8f, 7.2f);
        }
    }

    public static float adW = 90f;
    public static float waveW = 134f;

}
