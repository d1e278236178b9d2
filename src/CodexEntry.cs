using UnityEngine;

/// <summary>
/// Codex entry shown under a hidden name and text until seen; selecting it hands it to the
/// voice-over button.
/// </summary>
public abstract class CodexEntry : MenuEntry
{
	private static VoiceOverButton vOButton;
	public string hiddenEName = string.Empty, hiddenTitleOrDescription = string.Empty, hiddenDetails = string.Empty;
	protected bool hasVO = true;

	protected override void Start()
	{
		base.Start();
		player.CodexEntries.Add(eName, this);
		Register();
		ChangeNameLabel(!seen);
	}

	protected virtual void ChangeNameLabel(bool hidden)
	{
		nameLabel.text = hidden ? hiddenEName : eName;
	}

	protected virtual void HiddenTitleSet()
	{
		StaticLabel.text = CheckBox.isChecked ? string.Empty : hiddenTitleOrDescription + "\n\n" + hiddenDetails;
	}

	protected override string NewNotificationTag()
	{
		return "NewCodex";
	}

	public override void NewEntryNotification(bool onStart = false)
	{
		if (!clicked)
		{
			bool played = NewNotification.Instance.PlayNotificationWithTag(NewNotificationTag(), true, false, AnimationOrTween.DisableCondition.DoNotDisable);
			played = NewNotification.Instance.PlayNotificationWithTag(TabNotificationTag(), true, false, AnimationOrTween.DisableCondition.DoNotDisable) || played;
			if (played)
			{
				PlayAlert();
			}
			player.Save[SaveName] = SEEN;
			seen = true;
			ChangeNameLabel(false);
		}
	}

	protected override void Click()
	{
		StaticEntry = this;
		if (seen)
		{
			TitleSet();
		}
		else
		{
			HiddenTitleSet();
		}

		if (New)
		{
			player.Save[SaveName] = CLICKED;
			clicked = true;
		}
		VOButton.SetEntry(this);
		// The voice-over object shows only while a seen entry with voice-over is selected.
		CodexEntryStatics codexStatics = statics[GetType()] as CodexEntryStatics;
		if (codexStatics != null)
		{
			codexStatics.VOObject.SetActive(!CheckBox.isChecked && seen && hasVO);
		}
	}

	/// <summary>
	/// Checks this entry's tab, then selects the entry as a click on it would.
	/// </summary>
	public void OpenEntry()
	{
		GameObject.FindGameObjectWithTag(TabTag()).GetComponent<UICheckbox>().isChecked = true;
		if (!CheckBox.isChecked)
		{
			gameObject.SendMessage("OnClick");
		}
	}

	protected abstract void Register();
	protected abstract string TabTag();
	protected abstract string TabNotificationTag();
	public abstract bool FIN { get; }

	public static VoiceOverButton VOButton
	{
		get
		{
			return vOButton;
		}
	}

	public bool HasVO
	{
		get
		{
			return hasVO;
		}
	}

	public bool Seen
	{
		get
		{
			return seen;
		}
	}

	/// <summary>
	/// Seen and not yet clicked.
	/// </summary>
	public bool New
	{
		get
		{
			return seen && !clicked;
		}
	}

	/// <summary>
	/// Codex statics also find the voice-over button, register the entry type with it and keep
	/// the voice-over object.
	/// </summary>
	internal class CodexEntryStatics : EntryStatics
	{
		GameObject voObject;

		public CodexEntryStatics(UILabel newLabel, MenuEntry newEntry, string soundTag, string alertTag, string voType, string voObjectTag, string voTag) : base(newLabel, newEntry, soundTag, alertTag)
		{
			vOButton = GameObject.FindGameObjectWithTag(voTag).GetComponent<VoiceOverButton>();
			vOButton.RegisterType(voType);
			voObject = GameObject.FindGameObjectWithTag(voObjectTag);
		}

		public GameObject VOObject
		{
			get
			{
				return voObject;
			}
		}
	}
}
