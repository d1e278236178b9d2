using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the scene's notifications by tag, remembering which way each last played.
/// </summary>
public class NewNotification : MonoBehaviour
{
	private static NewNotification instance;
	public List<UIButtonTween> notifications;
	private Dictionary<string, bool> shown = new Dictionary<string, bool>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the notification carrying the tag forward (show) or reverse (hide). False when none
	/// carries it, or when it already stands that way and replay is false.
	/// </summary>
	public bool PlayNotificationWithTag(string tag, bool forward, bool replay, AnimationOrTween.DisableCondition disable)
	{
		UIButtonTween notification = notifications.Find(n => n.gameObject.tag == tag);
		bool wasShown;
		shown.TryGetValue(tag, out wasShown);
		if (notification == null || (wasShown == forward && !replay))
		{
			return false;
		}
		shown[tag] = forward;
		notification.disableWhenFinished = disable;
		notification.Play(forward);
		return true;
	}

	public static NewNotification Instance
	{
		get
		{
			return instance;
		}
	}
}
