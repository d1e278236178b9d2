/*
 * Map codex entry tied to one scene. It registers under eName in player.MapEntries, and on the
 * first visit to its levelName it marks itself seen and awards sparks. While that scene is loaded,
 * it colors its icon and shows its player-is-here objects. Clicking it shows its visual and sets
 * the fast-travel target.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapEntry : CodexEntry
{
	public UISprite visual;
	public UISprite icon;
	public string levelName;
	private FastTravelButton ftB;
	public List<GameObject> playerIsHereObjs;
	public Color playerIsHereColor;

	protected override void Start()
	{
		base.Start();
		CheckIfPlayerIsHere();
	}

	private void CheckIfPlayerIsHere()
	{
		bool playerIsHere = Application.loadedLevelName.Equals(levelName);
		if (playerIsHere)
		{
			icon.color = playerIsHereColor;
		}
		
		for(int i = 0;i < playerIsHereObjs.Count;i++)
		{
			playerIsHereObjs[i].SetActive(playerIsHere);
		}
	}

	protected override void Register()
	{
		ftB = GameObject.FindGameObjectWithTag("FastTravelButton").GetComponent<FastTravelButton>();
		player.MapEntries.Add(eName, this);
		VisualActive(false);
		// The notice and spark award happen only once, because NewEntryNotification marks the
		// entry as seen.
		if (Application.loadedLevelName.Equals(levelName)&&!seen)
		{
			NewEntryNotification(true);
			NewNotification.Instance.PlayNotificationWithTag("NewLocation",true,true,AnimationOrTween.DisableCondition.DoNotDisable);
			player.SetAreaLabel(sparks);
		}
		hasVO = false;
	}

	protected override void Click()
	{
		if (StaticEntry != null)
		{
			((MapEntry)StaticEntry).VisualActive(false);
		}
		base.Click();
		VisualActive(!CheckBox.isChecked && seen);
		// Empty for the current scene, an unseen entry or a checked box, which makes
		// FastTravelButton.CanClick return false.
		ftB.LevelToLoad = !CheckBox.isChecked && seen && !levelName.Equals(Application.loadedLevelName)? levelName : string.Empty;
	}

	private void VisualActive(bool active)
	{
		Active3_5.SetActiveRecursively(visual.gameObject, active);
	}

	protected override string SetSaveName()
	{
		return eName + "-MapEntry";
	}

	protected override string EntryStaticsTag()
	{
		return "MapDescription";
	}

	protected override string TabTag()
	{
		return "MapTab";
	}

	protected override string TabNotificationTag()
	{
		return "MapTabNotification";
	}

	public override bool FIN
	{
		get
		{
			return !New;
		}
	}
}
