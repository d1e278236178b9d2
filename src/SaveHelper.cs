using UnityEngine;

/// <summary>
/// Reads and writes saved progress through PlayerPrefs.
/// </summary>
public class SaveHelper
{
	public bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
