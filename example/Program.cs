/*
 * Plays one session through the game's scripts: it seeds PlayerPrefs with an earlier save, builds
 * scene_Gate through Scene.Build, sends the press and click messages a player's input would, and
 * prints the labels, flags and save values that result. The field s holds the current Scene and is
 * replaced when scene_Hideout loads, so Items and the later prints read the new scene. The steps
 * must run in this order, because each one starts from the events, save entries and checkbox
 * states the earlier steps left.
 */
using UnityEngine;
using System;

/// <summary>
/// Does the engine's part for one scene, sends what a player would, and prints what the
/// game's scripts make of it.
/// </summary>
public static class Program
{
	/// <summary>
	/// The scene that Main, Items and the prints read; Load at the Hideout step replaces it.
	/// </summary>
	private static Scene s;

	public static void Main()
	{
		// The save of an earlier visit to the temple and the ruins.
		PlayerPrefs.DeleteAll();
		// These keys have the same name-type-type form as the save keys printed in the Hideout
		// step, so the temple and ruins entries start with a saved value.
		PlayerPrefs.SetString("TempleOuter-MapEntry-MapEntry", "Seen");
		PlayerPrefs.SetString("Ruins-MapEntry-MapEntry", "Seen");
		Step("New game in scene_Gate");
		s = Load("scene_Gate");
		// This is read after Load has run Start and one frame, so it shows whatever line the
		// scripts' start-up queued in the dialogue box.
		Print("dialogue, name, portrait", s.dialogue.textLabel.text, s.dialogue.nameLabel.text, s.dialogue.portrait.spriteName);
		Items();
		Print("Gate: player is here, icon red", s.gate.playerIsHereObjs[0].activeSelf, s.gate.icon.color.r);
		Print("new location pop-up, sparks", s.shown["NewLocation"].activeSelf, s.player.newLocationLabel.text);
		Print("Old Man is at", s.oldMan.Location);
		Print("codex quest", s.quest.label.text);
		// A click shows the next queued line; once the queue is empty, NextLine deactivates the
		// box, which the next print shows.
		Click(s.dialogue);
		Print("dialogue box after a click", s.dialogue.gameObject.activeSelf);

		Step("The old man is met: the game sets his event and shows him");
		// ChangeEvent re-checks the interactables keyed on MetOldMan and then SetLocations: with
		// StartGame and MetOldMan both "True", the later mapping wins and the Old Man moves from
		// Hideout to Temple Outer.
		s.player.ChangeEvent("MetOldMan", "True");
		s.oldMan.NewEntryNotification();
		Print("dialogue", s.dialogue.textLabel.text);
		Items();
		Print("Old Man is at", s.oldMan.Location);
		// The quest label is rewritten in CountingQuest.Update as counter/target, against the
		// target of 4 set in Scene.Build.
		Host.Advance(2f);
		Print("codex quest, alert playing", s.quest.label.text, s.alert.isPlaying);
		Click(s.temple);
		Click(s.travel);
		Host.Advance(1f);
		// This checks whether the travel click took effect while DialogueTextList.ActiveTalking
		// was still true.
		Print("travel while the dialogue plays, loaded", Application.loadedLevelName);
		Click(s.temple);
		Click(s.dialogue);

		Step("Inventory");
		Click(s.key);
		Print("item name, details, note shown", s.player.ItemName.text, s.player.ItemDescription.text, s.shown["ItemNote"].activeSelf);
		s.lamp.PartialDE();
		Click(s.lamp);
		Print("partly disabled Lamp clicked: details label unchanged", s.player.ItemDescription.text);
		Click(s.drawer);
		// The call replays nothing when the tag is already recorded as hidden, or was never
		// played, so its negation prints True in either case; if the note stood shown, the call
		// itself hides it.
		Print("drawer open, handle, note already hidden", s.drawer.drawer.tweenTarget.activeSelf, s.drawer.handle.spriteName, !NewNotification.Instance.PlayNotificationWithTag("ItemNote", false, false, AnimationOrTween.DisableCondition.DoNotDisable));
		Print("save of Key, Lamp", s.player.Save["KeyStartGame-Item"], s.player.Save["LampFoundLamp-Item"]);

		Step("Codex");
		Click(s.gate);
		// HiddenTitleSet joins title and details with a blank line, and flattening it keeps the
		// print on one line; the quotes make an empty level name visible.
		Print("Gate text, image, travel to", s.mapText.text.Replace("\n\n", " "), s.gate.visual.gameObject.activeSelf, "'" + s.travel.LevelToLoad + "'");
		Click(s.peopleTab);
		Print("people page, tab notification", s.peopleTab.cCO.target.activeSelf, s.shown["PeopleTabNotification"].activeSelf);
		Click(s.physician);
		Print("Physician", s.peopleName.text, s.peopleLocation.text, s.peopleText.text, s.physician.portrait.spriteName);
		Click(s.voice);
		AudioSource voice = s.voice.GetComponent<AudioSource>();
		Print("voice-over without a clip plays", voice.isPlaying);
		Click(s.oldMan);
		Print("Old Man", s.peopleName.text, s.peopleLocation.text, s.peopleText.text, s.oldMan.portrait.spriteName);
		Click(s.voice);
		Print("voice-over plays", voice.isPlaying, voice.clip.name);

		Step("Keyword links");
		KeywordButton root = s.keyword;
		KeywordButton second = root.FindUnused(s.keywordPrefab);
		Print("indices", root.Index, second.Index, root.FindUnused(s.keywordPrefab).Index);
		root.SetUnused();
		Print("after SetUnused the root is reused", root.FindUnused(s.keywordPrefab) == root);
		// Old Man is still checked from the earlier click, so this click unchecks him, and the
		// print after the keyword press shows whether that press selected him again.
		Click(s.oldMan);
		s.player.codex.SetActive(false);
		Click(s.mapTab);
		// Sends only the release, with no OnClick, to the second keyword.
		second.gameObject.SendMessage("OnPress", false);
		Print("codex shown, people tab, Old Man selected", s.player.codex.activeSelf, s.peopleTab.GetComponent<UICheckbox>().isChecked, s.oldMan.CheckBox.isChecked);
		// No entry built in Scene.Build bears this name.
		root.name = "Dragon";
		root.gameObject.SendMessage("OnPress", false);

		Step("Fast travel");
		Click(s.ruins);
		Click(s.travel);
		Click(s.ruins);
		Click(s.temple);
		Click(s.travel);
		Host.Advance(1f);
		// These are the two keys that LeaveButton.LoadFromFastTravel writes before it loads
		// scene_LoadScreen.
		Print("loaded, next level, previous scene", Application.loadedLevelName, PlayerPrefs.GetString("NextLevelAfterLoading", ""), PlayerPrefs.GetString("PreviousLevel", ""));

		Step("The save read back in scene_Hideout, where fast travel is off");
		// The save outlives the rebuild only because LoadFromFastTravel calls SaveProgress first;
		// PlayerController.Awake reads the events back with "False", and Sparks with "0", as
		// defaults.
		s = Load("scene_Hideout");
		Print("dialogue shown again", s.dialogue.gameObject.activeSelf);
		Print("save of Gate, Old Man, Physician, Key", s.player.Save["Gate-MapEntry-MapEntry"], s.player.Save["OldMan-PeopleEntry-PeopleEntry"], s.player.Save["Physician-PeopleEntry-PeopleEntry"], s.player.Save["KeyStartGame-Item"]);
		Print("sparks", s.player.Save["Sparks"]);
		// scene_Hideout is in the travel button's DisabledScenes, so the label should show
		// disabledText.
		Click(s.temple);
		Click(s.travel);
		Host.Advance(1f);
		Print("travel label, loaded", s.travel.label.text, Application.loadedLevelName);

		Step("Demo end");
		s.travel.StartCoroutine(s.travel.StaticLoadDemoEnd());
		Host.Advance(1f);
		Print("loaded, next level, save kept", Application.loadedLevelName, PlayerPrefs.GetString("NextLevelAfterLoading", ""), PlayerPrefs.HasKey("Sparks"));
	}

	/// <summary>
	/// Loads the scene from what PlayerPrefs holds, runs Start and one frame.
	/// </summary>
	public static Scene Load(string level)
	{
		Scene loaded = Scene.Build(level);
		// Start runs only after Build has created every object, so lookups by tag and
		// registrations find the whole scene.
		Host.RunStart();
		// The one frame lets PlayerController.Start, which yields once, run SetLocations after
		// every entry has registered.
		Host.Advance(0f);
		return loaded;
	}

	public static void Click(Component target)
	{
		// Press down, release, then click: ButtonMod clears its dragged flag on the press down, so
		// these clicks never count as drags.
		target.gameObject.SendMessage("OnPress", true);
		target.gameObject.SendMessage("OnPress", false);
		target.gameObject.SendMessage("OnClick");
	}

	private static void Items()
	{
		Print("Key, Lamp shown", s.key.gameObject.activeSelf, s.lamp.gameObject.activeSelf);
		Print("item received pop-up, sparks, total", s.shown["ItemReceived"].activeSelf, s.player.itemReceivedLabel.text, s.player.Save["Sparks"]);
	}

	private static void Step(string title)
	{
		Console.WriteLine();
		Console.WriteLine("== " + title);
	}

	private static void Print(string what, params object[] values)
	{
		// Bools print as True or False, and each value is separated by " | ".
		Console.WriteLine("  " + what + ": " + string.Join(" | ", values));
	}
}
