using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dialogue box showing queued lines one at a time with a portrait and a name; a click shows the
/// next line and hides the box after the last.
/// </summary>
public class DialogueTextList : MonoBehaviour
{
	private static bool activeTalking;
	public UILabel textLabel, nameLabel;
	public UISprite portrait;
	private Queue<string[]> lines = new Queue<string[]>();

	void Awake()
	{
		NextLine();
	}

	void OnClick()
	{
		NextLine();
	}

	public void AddLine(string text, string portraitName, string showName)
	{
		lines.Enqueue(new string[] { text, portraitName, showName });
		if (!gameObject.activeSelf)
		{
			NextLine();
		}
	}

	private void NextLine()
	{
		activeTalking = lines.Count > 0;
		gameObject.SetActive(activeTalking);
		if (activeTalking)
		{
			string[] line = lines.Dequeue();
			textLabel.text = line[0];
			portrait.spriteName = line[1];
			nameLabel.text = line[2];
		}
	}

	/// <summary>
	/// True while a line is shown.
	/// </summary>
	public static bool ActiveTalking
	{
		get
		{
			return activeTalking;
		}
	}
}
