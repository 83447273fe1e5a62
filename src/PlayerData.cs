using UnityEngine;

public enum PlayerEnum
{
    Mode,
}
/// <summary>
/// The stored PlayerEnum.Mode: EASY_MODE (0) is normal play; VR stores 1.
/// </summary>
public enum Mode
{
    EASY_MODE,
}

public class PlayerData {

    /// <summary>
    /// Which selection panel MenuController opens: 0 rider, 1 bike.
    /// </summary>
    public static int menuProperty;

    private static PlayerData pd;

    private PlayerData()
    {
    }

    /// <summary>
    /// Created lazily on first access; holds no state, every value lives in PlayerPrefs.
    /// </summary>
    public static PlayerData Instance
    {
        get
        {
            if (pd==null)
            {
                return pd = new PlayerData();
            }
            return pd;
        }
    }

    public void setProperty(PlayerEnum pEnum, int val)
    {
        // The key is the enum member's name, so renaming a member loses its saved value; missing
        // keys read as 0.
        PlayerPrefs.SetInt(pEnum.ToString(),val);
    }
    public int getProperty(PlayerEnum pEnum)
    {
         return  PlayerPrefs.GetInt(pEnum.ToString());
    }
}
