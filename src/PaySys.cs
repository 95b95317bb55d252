/*
 * Singleton that holds 15 payment flags (3 maps × 5 levels) in memory and persists them in
 * PlayerPrefs "Pay" as one '|'-joined string. Call init before getPay or savePay so that the
 * stored string is loaded. Levels up to 3 count as paid and are never stored.
 */
using UnityEngine;

public class PaySys  {
    private static PaySys ps = new PaySys();
    private int count = 5 * 3;
    private string[] array = new string[5 * 3];
    public static PaySys getInstance()
    {
        return ps;
    }
    /// <summary>
    /// On first run it writes "0|0|…|0" (15 zeros) and fills the array with "0". Otherwise the
    /// array takes whatever entries the stored string splits into.
    /// </summary>
    public void init()
    {
        string s = PlayerPrefs.GetString("Pay", "null");
        if (s.Equals("null"))
        {
            string s2 = string.Empty;
            for (int i = 0; i <= count - 1; i++)
            {
                array[i] = "0";
                if (i == count - 1)
                {
                    s2 += "0";
                }
                else
                {
                    s2 += "0|";
                }
            }
            PlayerPrefs.SetString("Pay", s2);
        }
        else
        {
            array = s.Split('|');
        }
    }
    /// <summary>
    /// Level i maps to index 5 × mapIndex + (i − 4), so map2 level 6 goes to 5 + 2 = 7. An unknown
    /// map name changes nothing but still rewrites the saved string.
    /// </summary>
    public void savePay(string map, int i,string value)
    {
        if (i <= 3)
        {
            return;
        }
        if (map.Equals("map1"))
        {
            array[i - 4] = value;
        }
        
        else if (map.Equals("map2"))
        {
            array[5 + (i - 4)] = value;
        }
        else if (map.Equals("map3"))
        {
            array[10 + (i - 4)] = value;
        }
        
        string s2 = string.Empty;
        for (int i1 = 0; i1 <= count - 1; i1++)
        {
            if (i1 == count - 1)
            {
                s2 += array[i1];
            }
            else
            {
                s2 += array[i1] + "|";
            }
        }

        PlayerPrefs.SetString("Pay", s2);
    }
    /// <summary>
    /// Returns "1" for i ≤ 3 and "error" for an unknown map name.
    /// </summary>
    public string getPay(string map, int i)
    {
        if (i <= 3)
        {
            return "1";
        }
        if (map.Equals("map1"))
        {
            return array[i - 4];
        }
        if (map.Equals("map2"))
        {
            return array[5+(i - 4)];
        }
        if (map.Equals("map3"))
        {
            return array[10 + (i - 4)];
        }
        return "error";
       
    }

}
