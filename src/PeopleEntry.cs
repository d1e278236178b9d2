/*
 * Codex entry for a character. Besides the shared description label, it uses a name label and a
 * location label held in a PeopleEntryStatics record. Clicking an unchecked entry shows the
 * portrait, title and location if the character has been seen, and the hidden title and
 * hiddenLocation if not. A checked entry clears all of them. Location is set from outside through
 * the Location property.
 */
using UnityEngine;

public class PeopleEntry : CodexEntry
{
	public UISprite portrait;
	public string portraitName;
	private string location;
	public string hiddenLocation;

	protected override void SetNameLabel()
	{
		base.SetNameLabel();
		// Inserts spaces into eName for the list label.
		nameLabel.text = Interactable.AddSpacesToSentence(eName,false);
	}

	protected override void ChangeNameLabel(bool hidden)
	{
		// A hidden entry shows hiddenEName; otherwise the list shows the uncolored title saved by
		// MenuEntry.Start.
		nameLabel.text = hidden ? hiddenEName : plainToD;
	}

	protected override void Register()
	{
		player.PeopleEntries.Add(eName,this);
		PortraitActive(false);
	}

	protected override void Click()
	{
		base.Click();
		PortraitActive(!CheckBox.isChecked && seen);
		// The portrait is shown and given its sprite only for a seen, unchecked entry; otherwise
		// the sprite name is cleared.
		portrait.spriteName = !CheckBox.isChecked && seen ? portraitName : string.Empty;
		if (!CheckBox.isChecked)
		{
			if (seen)
			{
				StaticNameLabel.text = titleOrDescription;
				StaticLocLabel.text = location;
			}
			else
			{
				StaticNameLabel.text = hiddenTitleOrDescription;
				StaticLocLabel.text = hiddenLocation;
			}
		}
		else
		{
			StaticLocLabel.text = StaticNameLabel.text = string.Empty;
		}
	}

	protected override void TitleSet()
	{
		// Only the details go to the description label, since the title has its own label.
		StaticLabel.text = CheckBox.isChecked ? string.Empty : details;
	}

	protected override void HiddenTitleSet()
	{
		StaticLabel.text = CheckBox.isChecked ? string.Empty : hiddenDetails;
	}

	private void PortraitActive(bool active)
	{
		Active3_5.SetActiveRecursively(portrait.gameObject, active);
	}

	protected override string SetSaveName()
	{
		return eName + "-PeopleEntry";
	}

	protected override string EntryStaticsTag()
	{
		return "PeopleDescription";
	}

	protected override string TabTag()
	{
		return "PeopleTab";
	}

	protected override string TabNotificationTag()
	{
		return "PeopleTabNotification";
	}

	internal override EntryStatics AddToStatics()
	{
		// Looks up three tagged labels for name, location and description; the selected entry
		// starts empty.
		return new PeopleEntryStatics(GameObject.FindGameObjectWithTag(PeopleEntryStaticsTag()).GetComponent<UILabel>(),GameObject.FindGameObjectWithTag(PeopleLocationStaticsTag()).GetComponent<UILabel>(),GameObject.FindGameObjectWithTag(EntryStaticsTag()).GetComponent<UILabel>(),null);
	}

	protected virtual string PeopleEntryStaticsTag()
	{
		return "PeopleNameLabel";
	}

	protected virtual string PeopleLocationStaticsTag()
	{
		return "PeopleLocLabel";
	}

	public override bool FIN
	{
		get
		{
			return !New;
		}
	}

	public string Location
	{
		get
		{
			return location;
		}
		set
		{
			location = value;
		}
	}

	protected UILabel StaticNameLabel
	{
		get
		{
			// Reads the record stored for PeopleEntry itself rather than the one keyed by the
			// runtime type.
			return ((PeopleEntryStatics)statics[typeof(PeopleEntry)]).StaticNameLabel;
		}
		set
		{
			((PeopleEntryStatics)statics[typeof(PeopleEntry)]).StaticNameLabel = value;
		}
	}

	protected UILabel StaticLocLabel
	{
		get
		{
			return ((PeopleEntryStatics)statics[typeof(PeopleEntry)]).StaticLocationLabel;
		}
		set
		{
			((PeopleEntryStatics)statics[typeof(PeopleEntry)]).StaticLocationLabel = value;
		}
	}

	internal class PeopleEntryStatics : CodexEntryStatics
	{
		UILabel separateName, location;
		public PeopleEntryStatics(UILabel nameLabel, UILabel locLabel, UILabel newLabel, PeopleEntry newEntry, string soundTag = "ListSound", string alertTag = "NotificationSound") : base(newLabel, newEntry, soundTag, alertTag, "PeopleEntry", "PeoGo", "VOSound")
		{
			separateName = nameLabel;
			location = locLabel;
		}

		public UILabel StaticNameLabel
		{
			get
			{
				return separateName;
			}
			set
			{
				separateName = value;
			}
		}

		public UILabel StaticLocationLabel
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}
	}
}
