/*
 * Interactable that shows a tutorial popup when enabled, passing its text, event change and
 * portrait to player.CheckFirstOpen under the key name + "_FIRST_OPEN". During setup, if that key
 * is already saved, it is registered through AddDragSave with the value "Open". The trigger hook
 * and the IE and NE hooks do nothing here.
 */
using UnityEngine;

public class PopupMessage : Interactable, ITutorialText
{
	private string saveName = string.Empty;

	#region ITutorialText Members
	public string tutorialText = "eyyyyyyyyyyyyyyyyy.";

	public string showName = string.Empty;

	public string eventToChange = "StartGame";

	public string eventNewState = "True";

	public bool enableTutorialText = true;
	#endregion

	protected override void SetUp()
	{
		base.SetUp();
		Register();
	}

	public void Register()
	{
		// An object named "Door" uses "Door_FIRST_OPEN"; the SaveName setter can replace this key
		// later.
		saveName = name + "_FIRST_OPEN";
		if (player.SHelper.HasKey(saveName))
		{
			player.AddDragSave(saveName,"Open");
		}
	}

	protected override void OnTriggerEnter(Collider col)
	{
		//Don't need this.
	}

	public void SendToScreen()
	{
		// With enableTutorialText false, enabling sends nothing.
		if (enableTutorialText)
		{
			player.CheckFirstOpen(saveName, tutorialText, eventToChange, eventNewState, portraitName, showName);
		}
	}

	protected override void EnableEvent()
	{
		base.EnableEvent();
		SendToScreen();
	}

	protected override void IE()
	{
		//Don't need.
	}

	protected override void NE()
	{
		//Don't need.
	}

	#region ITutorialText Properties
	public string SaveName
	{
		get
		{
			return saveName;
		}
		set
		{
			saveName = value;
		}
	}

	public string TutorialText
	{
		get
		{
			return tutorialText;
		}
	}

	public string EventToChange
	{
		get
		{
			return eventToChange;
		}
	}

	public string EventNewState
	{
		get
		{
			return eventNewState;
		}
	}

	public bool EnableTutorialText
	{
		get
		{
			return enableTutorialText;
		}
	}
	#endregion
}
