/*
 * Lazily created singleton that keeps progress and settings in PlayerPrefs, so values persist
 * across scenes and sessions; the GameState enum is the payload that GameEvents carries.
 */
using UnityEngine;
public enum GameState
{
    GameOver,
    LevelComplete,
    GameOverWithTime,
    GameCompelete,
    PausePnlOn,
    PausePnlOff,
}
public class GameStateManager 
{
    private int[] levelReward = new int[] { 100, 100, 150, 100, 200, 500, 150, 200, 500, 500 };
    private static GameStateManager GSM;

    const string levelCompete = "complete";
    const string levelNumber = "levelNumber";
    const string currnetLevel = "cLevel";
    const string soundState = "sound";
    const string MateriailIndex = "M";

    private GameStateManager()
    { }


    public static GameStateManager _instance()
    {
        if (GSM == null)
        {
            GSM = new GameStateManager();
            return GSM;
        }
        else
            return GSM;
    }

    public void setMaterialIndex(int i)
    {
        PlayerPrefs.SetInt(MateriailIndex, i);
    }
    public int getMaterialIndex()
    {
        return PlayerPrefs.GetInt(MateriailIndex);
    }


    public void LevelCompleted(int levelNumber)
    {

        // Only raises the stored highest level, which reads as 0 when unset: with 3 saved,
        // completing 2 just logs and completing 5 stores 5.
        if (levelNumber >= getCompleteLevel())
        {
            PlayerPrefs.SetInt(levelCompete, levelNumber);
        }
        else
            Debug.Log("level already Saved");
    }

    public int getCompleteLevel()
    {
        return PlayerPrefs.GetInt(levelCompete);
    }

    public void currentLevel(int level)
    {
        PlayerPrefs.SetInt(currnetLevel, level);
    }
    public int getCurrentLevel()
    {
        // Defaults to 1 when no level has been stored, so a fresh install starts at level 1.
        return PlayerPrefs.GetInt(currnetLevel, 1);
    }

    public void setSoundState(int state)
    {
        PlayerPrefs.SetInt(soundState, state);

    }

    public bool getSoundState()
    {
        // An unset key reads as 0, so sound counts as off until setSoundState(1) is called.
        if (PlayerPrefs.GetInt(soundState) == 1)   // if its 1 sounds enable
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Levels are 1-based, so current level 1 reads levelReward[0].
    /// </summary>
    public int getReward()
    {
        // A current level above 10 throws IndexOutOfRangeException.
        return levelReward[getCurrentLevel() - 1];
    }

}
