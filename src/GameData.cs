/*
 * Gives the game one lazily made shared store whose getters and setters pass straight through to
 * PlayerPrefs, keeping no copy of their own.
 */
using UnityEngine;

/// <summary>
/// Saved game values over PlayerPrefs; a bool is kept as 1 or 0.
/// </summary>
public class GameData
{
    static private GameData instance = null;
    static public GameData Instance
    {
        get
        {
            // Made on first use of Instance; every later call returns the same object.
            if (instance == null)
            {
                instance = new GameData();
            }
            return instance;
        }
    }

    public int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public bool GetBool(string key, bool defaultValue = false)
    {
        // Any stored int other than 1 reads as false, e.g. 2 or -1.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
