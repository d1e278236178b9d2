using UnityEngine;

/// <summary>
/// Leaves the scene through the load screen, saving progress first.
/// </summary>
public class LeaveButton : MonoBehaviour
{
	/// <summary>
	/// Saves, names the level to load and the scene left (for the arrival point), then loads the
	/// load screen.
	/// </summary>
	public static void LoadFromFastTravel(string level, string prev)
	{
		PlayerController.Instance.SaveProgress();
		PlayerPrefs.SetString("NextLevelAfterLoading", level);
		PlayerPrefs.SetString("PreviousLevel", prev);
		Application.LoadLevel("scene_LoadScreen");
	}
}
