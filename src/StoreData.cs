/*
 * Keeps each power-up's duration in PlayerPrefs under the power-up's enum name, through a lazily
 * created single instance whose constructor seeds missing values.
 */
using UnityEngine;

public class StoreData
{
    public enum Powerup
    {
        boost,protect,brake
    }

    public Powerup EnumPowerUp;
    static StoreData storeData;

    private StoreData()
    {
        InitPowerup();
    }

    void InitPowerup()
    {
        Debug.Log("init Called");
        // A missing key reads 0, so each power-up starts at 2 seconds.
        if(getPowerupsValue(Powerup.boost) ==0)
        {
            setPowerUpValue(2, Powerup.boost);
        }
        if (getPowerupsValue(Powerup.brake) == 0)
        {
            setPowerUpValue(2, Powerup.brake);
        }
        if (getPowerupsValue(Powerup.protect) == 0)
        {
            setPowerUpValue(2, Powerup.protect);
        }
    }

    public static StoreData _instance
    {
        get
        {
            if (storeData == null)
            {
                storeData = new StoreData();
                return storeData;
            }
            else
            {
                return storeData;
            }
        }
    }


    public void setPowerUpValue(float val,Powerup powerup)
    {
        float prevValue = PlayerPrefs.GetFloat(powerup.ToString());

        float calculation = prevValue - 2;

        // Adds only while the stored value is at most 7: 7 plus 2 gives 9, after which further
        // adds are ignored.
        if(calculation <= 5)
        {
            prevValue += val;
            PlayerPrefs.SetFloat(powerup.ToString(),prevValue);
        }
        
    }

    public float getPowerupsValue(Powerup powerup)
    {
        return PlayerPrefs.GetFloat(powerup.ToString());
    }
}
