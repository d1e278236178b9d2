using UnityEngine;
using System.Text;

/// <summary>
/// Something in the scene that waits for a key event to stand in a given state.
/// </summary>
public abstract class Interactable : MonoBehaviour
{
	protected PlayerController player;
	public string portraitName;
	public string keyScene = "StartGame";
	public string keyState = "True";

	void Start()
	{
		player = PlayerController.Instance;
		SetUp();
		CheckEvent();
	}

	protected virtual void SetUp()
	{
		player.Interactables.Add(this);
	}

	/// <summary>
	/// EnableEvent when the key event stands in the awaited state, else DisableEvent.
	/// </summary>
	public void CheckEvent()
	{
		if (player.Save[keyScene].Equals(keyState))
		{
			EnableEvent();
		}
		else
		{
			DisableEvent();
		}
	}

	protected virtual void EnableEvent()
	{
		IE();
	}

	private void DisableEvent()
	{
		NE();
	}

	protected virtual void OnTriggerEnter(Collider col)
	{
		CheckEvent();
	}

	protected abstract void IE();
	protected abstract void NE();

	/// <summary>
	/// Puts a space before each capital that follows a letter, e.g. "OldMan" becomes "Old Man";
	/// with preserveAcronyms none inside a run of capitals.
	/// </summary>
	public static string AddSpacesToSentence(string text, bool preserveAcronyms)
	{
		StringBuilder spaced = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			bool inAcronym = preserveAcronyms && i > 0 && char.IsUpper(text[i - 1]) && (i + 1 == text.Length || !char.IsLower(text[i + 1]));
			if (i > 0 && char.IsUpper(text[i]) && char.IsLetter(text[i - 1]) && !inAcronym)
			{
				spaced.Append(' ');
			}
			spaced.Append(text[i]);
		}
		return spaced.ToString();
	}
}
