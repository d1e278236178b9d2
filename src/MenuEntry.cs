/*
 * Base for codex and inventory entries. Each entry keeps a progress string in player.Save under
 * saveName, and all entries of one runtime type share one EntryStatics record holding the
 * description label, the selected entry and the sounds. Start must run first: it creates the
 * shared dictionary if needed, builds saveName, colors the text, loads the saved state or "False",
 * and derives the flags. GetEntryType builds a type's record on first use through AddToStatics,
 * which subclasses override to find their own tagged labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(UICheckbox))]
public abstract class MenuEntry : ButtonMod
{
	/// <summary>
	/// Progress values in order are "False", Seen, Clicked and Awarded; each later value implies
	/// the flags of the earlier ones.
	/// </summary>
	protected static string CLICKED = "Clicked", SEEN = "Seen", AWARDED = "Awarded";
	public string eName = string.Empty, titleOrDescription = string.Empty, details = string.Empty;
	public Color todColor, dColor;
	protected UILabel nameLabel;
	protected string plainToD = string.Empty;
	public int sparks = 10;
	internal static Dictionary<Type, EntryStatics> statics;
	protected PlayerController player;
	private string saveName;
	private UICheckbox checkBox;
	protected bool clicked, seen, awarded;

	protected virtual void Start()
	{
		DisableOnDrag = true;
		player = PlayerController.Instance;
		if (statics == null)
		{
			NewStatics();
		}
		// A MapEntry with eName "Temple" gets "Temple-MapEntry-MapEntry", because SetSaveName
		// already adds a suffix and the type name follows it.
		saveName = SetSaveName() + "-" + GetEntryType();
		// Keeps the uncolored title before ColorFX wraps it.
		plainToD = titleOrDescription;
		titleOrDescription = ColorFX.AddTextColor(titleOrDescription, todColor);
		details = ColorFX.AddTextColor(details, dColor);

		player.Save.Add(saveName, player.SHelper.HasKey(saveName) ? player.SHelper.GetString(saveName, string.Empty) : "False");
		checkBox = gameObject.GetComponent<UICheckbox>();
		SetNameLabel();
		awarded = player.Save[SaveName].Equals(AWARDED);
		// A saved "Clicked" gives awarded false, clicked true and seen true; a saved "Seen" sets
		// only seen and replays the new-entry notice.
		clicked = awarded || player.Save[SaveName].Equals(CLICKED);
		seen = clicked || player.Save[SaveName].Equals(SEEN);
		if(seen && !clicked)
		{
			NewEntryNotification(true);
		}
	}

	protected virtual void SetNameLabel()
	{
		nameLabel = gameObject.GetComponentInChildren<UILabel>();
		nameLabel.text = eName;
	}

	protected override void Click()
	{
		TitleSet();
	}

	protected virtual void TitleSet()
	{
		// A checked box clears the shared label; otherwise it shows the title, a blank line and
		// the details.
		StaticLabel.text = checkBox.isChecked ? string.Empty : titleOrDescription + "\n\n" + details;
	}

	protected override bool CanClick()
	{
		return true;
	}

	protected UILabel StaticLabel
	{
		get
		{
			Type t = GetEntryType();
			return statics[t].StaticLabel;
		}
		set
		{
			Type t = GetEntryType();
			statics[t].StaticLabel = value;
		}
	}

	protected MenuEntry StaticEntry
	{
		get
		{
			Type t = GetEntryType();
			return statics[t].StaticEntry;
		}
		set
		{
			Type t = GetEntryType();
			statics[t].StaticEntry = value;
		}
	}

	protected AudioSource StaticSound
	{
		get
		{
			Type t = GetEntryType();
			return statics[t].StaticSound;
		}
	}

	protected void PlayAlert()
	{
		// At most one Alert is pending, and it fires two seconds after the first request.
		if (!IsInvoking("Alert"))
		{
			Invoke("Alert", 2f);
		}
	}

	private void Alert()
	{
		Type t = GetEntryType();
		statics[t].StaticAlert.Play();
	}

	private Type GetEntryType()
	{
		// One record per concrete type, so all MapEntry objects share one label and one selected
		// entry; statics must already exist, which Start ensures.
		Type t = GetType();
		if (!statics.ContainsKey(t))
		{
			statics.Add(t,AddToStatics());
		}
		return t;
	}

	protected string SaveName
	{
		get
		{
			return saveName;
		}
	}

	public UICheckbox CheckBox
	{
		get
		{
			return checkBox;
		}
	}

	#region Abstract
	protected abstract string SetSaveName();
	protected abstract string NewNotificationTag();
	public abstract void NewEntryNotification(bool onStart = false);
	protected abstract string EntryStaticsTag();
	#endregion

	#region Static
	public static void NewStatics()
	{
		// Replacing the dictionary drops every cached record, so each type finds its labels and
		// sounds again on next use.
		statics = new Dictionary<Type, EntryStatics>();
	}

	public virtual void ClearSelection()
	{
		Type t = GetEntryType();
		// Unchecks the selected entry and blanks the shared label; either one may be absent.
		if (statics[t].StaticEntry != null)
		{
			statics[t].StaticEntry.CheckBox.isChecked = false;
		}
		if(statics[t].StaticLabel != null)
		{
			statics[t].StaticLabel.text = string.Empty;
		}
	}

	internal virtual EntryStatics AddToStatics()
	{
		// Finds the description label by the tag from EntryStaticsTag; the selected entry starts
		// empty.
		return new EntryStatics(GameObject.FindGameObjectWithTag(EntryStaticsTag()).GetComponent<UILabel>(), null);
	}

	internal class EntryStatics
	{
		UILabel label;
		MenuEntry entry;
		AudioSource entrySound;
		AudioSource alertSound;

		public EntryStatics(UILabel newLabel,MenuEntry newEntry, string soundTag = "ListSound", string alertTag = "NotificationSound")
		{
			label = newLabel;
			entry = newEntry;
			if (entrySound == null)
			{
				// Both sounds are found by tag once, when a type's record is built.
				entrySound = GameObject.FindGameObjectWithTag(soundTag).GetComponent<AudioSource>();
			}
			if (alertSound == null)
			{
				alertSound = GameObject.FindGameObjectWithTag(alertTag).GetComponent<AudioSource>();
			}
		}

		public UILabel StaticLabel
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		public MenuEntry StaticEntry
		{
			get
			{
				return entry;
			}
			set
			{
				entry = value;
			}
		}

		public AudioSource StaticSound
		{
			get
			{
				return entrySound;
			}
		}

		public AudioSource StaticAlert
		{
			get
			{
				return alertSound;
			}
		}
	}
	#endregion
}

public class CodexEntriesQuest : CountingQuest
{
	protected override void SetCounter()
	{
		// Copies the keys first, then counts the entries whose Seen is true; a completed quest
		// reports target instead.
		var keys = new List<string>();
		keys.AddRange(PlayerController.Instance.CodexEntries.Keys);
		if (!Complete)
		{
			counter = 0;
			for (int i = 0; i < keys.Count; i++)
			{
				if (PlayerController.Instance.CodexEntries[keys[i]].Seen)
				{
					counter++;
				}
			}
		}
		else
		{
			counter = target;
		}
	}
}
