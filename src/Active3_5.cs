using UnityEngine;

/// <summary>
/// Activates or deactivates an object and everything under it.
/// </summary>
public static class Active3_5
{
	public static void SetActiveRecursively(GameObject target, bool active)
	{
		target.SetActive(active);
		foreach (Transform child in target.transform)
		{
			SetActiveRecursively(child.gameObject, active);
		}
	}
}
