using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The scene's player state: the save and its events, the sparks total, the inventory and codex
/// entries, and what follows a change of event.
/// </summary>
public class PlayerController : MonoBehaviour
{
	private const string SPARKS = "Sparks";
	private static PlayerController instance;
	/// <summary>
	/// The player settings: events loaded from the save, "False" where not saved.
	/// </summary>
	public List<string> events;
	public GameObject TravelButton;
	public GameObject codex;
	public UILabel ItemName, ItemDescription;
	public UILabel itemReceivedLabel, newLocationLabel;
	public DialogueTextList dialogueTextList;
	public LocationTracker locationTracker;
	private Dictionary<string, string> save = new Dictionary<string, string>();
	private SaveHelper sHelper = new SaveHelper();
	private List<Item> open = new List<Item>();
	private List<Item> closed = new List<Item>();
	private List<Interactable> interactables = new List<Interactable>();
	private Dictionary<string, MapEntry> mapEntries = new Dictionary<string, MapEntry>();
	private Dictionary<string, PeopleEntry> peopleEntries = new Dictionary<string, PeopleEntry>();
	private Dictionary<string, CodexEntry> codexEntries = new Dictionary<string, CodexEntry>();

	void Awake()
	{
		instance = this;
		// Each scene gets its own shared labels.
		MenuEntry.NewStatics();
		foreach (string eventName in events)
		{
			save[eventName] = sHelper.GetString(eventName, "False");
		}
		save[SPARKS] = sHelper.GetString(SPARKS, "0");
	}

	IEnumerator Start()
	{
		// Waits a frame, so that every entry has registered.
		yield return null;
		SetLocations();
	}

	public void SetItemLabel(int sparks)
	{
		AddSparks(sparks, itemReceivedLabel);
	}

	public void SetAreaLabel(int sparks)
	{
		AddSparks(sparks, newLocationLabel);
	}

	private void AddSparks(int sparks, UILabel label)
	{
		save[SPARKS] = (int.Parse(save[SPARKS]) + sparks).ToString();
		label.text = sparks.ToString();
	}

	public void AddDragSave(string key, string value)
	{
		save[key] = value;
	}

	/// <summary>
	/// Only the first time saveName is opened: shows the text and changes the event.
	/// </summary>
	public void CheckFirstOpen(string saveName, string text, string eventToChange, string eventNewState, string portraitName, string showName)
	{
		if (!save.ContainsKey(saveName))
		{
			save[saveName] = "Open";
			dialogueTextList.AddLine(text, portraitName, showName);
			ChangeEvent(eventToChange, eventNewState);
		}
	}

	/// <summary>
	/// Sets the event, then updates the items keyed on it, the interactables waiting on it and
	/// the people's locations.
	/// </summary>
	public void ChangeEvent(string eventName, string newState)
	{
		save[eventName] = newState;
		List<Item> items = new List<Item>(open);
		items.AddRange(closed);
		foreach (Item item in items)
		{
			if (item.keyScene == eventName)
			{
				item.DisableEnable();
			}
		}
		foreach (Interactable interactable in interactables.ToArray())
		{
			if (interactable.keyScene == eventName)
			{
				interactable.CheckEvent();
			}
		}
		SetLocations();
	}

	/// <summary>
	/// Each character is where the last of its mappings whose event is "True" puts it.
	/// </summary>
	private void SetLocations()
	{
		foreach (CharacterLocationInfo info in locationTracker.LInfo)
		{
			foreach (CharacterLocationInfo.LocationMap map in info.LocationMappings)
			{
				// A character may have no entry yet while the scene starts.
				if (save.ContainsKey(map.eventName) && save[map.eventName].Equals("True") && peopleEntries.ContainsKey(info.CharacterName))
				{
					peopleEntries[info.CharacterName].Location = map.location;
				}
			}
		}
	}

	/// <summary>
	/// Shows the codex and opens the named entry.
	/// </summary>
	public void OpenCodex(string entryName)
	{
		if (codexEntries.ContainsKey(entryName))
		{
			codex.SetActive(true);
			codexEntries[entryName].OpenEntry();
		}
		else
		{
			Debug.LogError("Codex entry " + entryName + " doesn't exist.");
		}
	}

	public void SaveProgress()
	{
		foreach (KeyValuePair<string, string> entry in save)
		{
			sHelper.SetString(entry.Key, entry.Value);
		}
	}

	public static void WipeProgress()
	{
		PlayerPrefs.DeleteAll();
	}

	public static PlayerController Instance
	{
		get
		{
			return instance;
		}
	}

	public Dictionary<string, string> Save
	{
		get
		{
			return save;
		}
	}

	public SaveHelper SHelper
	{
		get
		{
			return sHelper;
		}
	}

	public List<Item> Open
	{
		get
		{
			return open;
		}
	}

	public List<Item> Closed
	{
		get
		{
			return closed;
		}
	}

	public List<Interactable> Interactables
	{
		get
		{
			return interactables;
		}
	}

	public Dictionary<string, MapEntry> MapEntries
	{
		get
		{
			return mapEntries;
		}
	}

	public Dictionary<string, PeopleEntry> PeopleEntries
	{
		get
		{
			return peopleEntries;
		}
	}

	public Dictionary<string, CodexEntry> CodexEntries
	{
		get
		{
			return codexEntries;
		}
	}
}
