/*
 * Singleton whose private constructor copies the PlayerPrefs flags "omaEffect" and "omaBG" into
 * Exchange.effectSound and Exchange.bgSound. A missing key (-1) is saved as 1 and treated as on. A
 * stored 1 gives 1, and any other stored value gives 0.
 */
using UnityEngine;


public class UserData
{
    private static UserData ud = new UserData();
    private UserData()
    {
        int omaEffect = PlayerPrefs.GetInt("omaEffect", -1);
        if (omaEffect == -1)
        {
            PlayerPrefs.SetInt("omaEffect", 1);
            Exchange.effectSound = 1;
        }
        else if (omaEffect == 1)
        {
            Exchange.effectSound = 1;
        }
        else
        {
            Exchange.effectSound = 0;
        }
        omaEffect = PlayerPrefs.GetInt("omaBG", -1);
        if (omaEffect == -1)
        {
            PlayerPrefs.SetInt("omaBG", 1);
            Exchange.bgSound = 1;
        }
        else if (omaEffect == 1)
        {
            Exchange.bgSound = 1;
        }
        else
        {
            Exchange.bgSound = 0;
        }

    }

    public static UserData getInstance()
    {
        return ud;
    }
    /// <summary>
    /// EffectSound, MusicSound and LevelStarArray read and write their own keys in PlayerPrefs on
    /// each access, with nothing cached. Their defaults are 0, 0 and "0".
    /// </summary>
    public int EffectSound
    {
        get { return PlayerPrefs.GetInt("effectSound", 0); }
        set { PlayerPrefs.SetInt("effectSound", value); }
    }
    public int MusicSound
    {
        get { return PlayerPrefs.GetInt("musicSound", 0); }
        set { PlayerPrefs.SetInt("musicSound", value); }
    }
    public string LevelStarArray
    {
        get { return PlayerPrefs.GetString("ss", "0"); }
        set { PlayerPrefs.SetString("ss", value); }
    }
}
