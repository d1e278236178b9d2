using UnityEngine;
using System;
using System.IO;
using Xunit;
using AnimationOrTween;

/// <summary>
/// One test a feature through the example's scene, then the rules the features rest on. The scene
/// and its statics are shared, so the tests of this one class run one at a time.
/// </summary>
public class GameTests
{
	private static Scene Load(string level = "scene_Gate", bool newGame = true)
	{
		if (newGame)
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetString("TempleOuter-MapEntry-MapEntry", "Seen");
			PlayerPrefs.SetString("Ruins-MapEntry-MapEntry", "Seen");
		}
		return Program.Load(level);
	}

	private static string Person(Scene s)
	{
		return s.peopleName.text + "|" + s.peopleLocation.text + "|" + s.peopleText.text + "|" + s.oldMan.portrait.spriteName;
	}

	private static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString();
	}

	[Theory]
	[InlineData("scene_Gate", "scene_HighRes")]
	[InlineData("scene_LowTownMarket", "scene_LowTownRes")]
	public void FastTravelStoresTheLevelAndTheArrivalSceneOnce(string from, string prev)
	{
		Scene s = Load(from);
		Program.Click(s.dialogue);
		Program.Click(s.temple);
		Program.Click(s.travel);
		Host.Advance(0.5f);
		Assert.Equal(from, Application.loadedLevelName);
		Host.Advance(0.5f);
		Assert.Equal("scene_LoadScreen", Application.loadedLevelName);
		Assert.Equal("scene_TempleOuter" + prev + "True", PlayerPrefs.GetString("NextLevelAfterLoading", "") + PlayerPrefs.GetString("PreviousLevel", "") + PlayerPrefs.GetString("StartGame", ""));
		PlayerPrefs.DeleteAll();
		Program.Click(s.travel);
		Host.Advance(1f);
		Assert.False(PlayerPrefs.HasKey("NextLevelAfterLoading"));
	}

	[Fact]
	public void FastTravelIsRefusedWhileTalkingToUnknownLevelsAndInDisabledScenes()
	{
		Scene s = Load();
		Program.Click(s.temple);
		Program.Click(s.travel);
		Program.Click(s.dialogue);
		Program.Click(s.gate);
		Assert.Equal(string.Empty, s.travel.LevelToLoad);
		Program.Click(s.ruins);
		Assert.Contains("Level scene_Ruins doesn't exist.", Logged(() => Program.Click(s.travel)));
		Host.Advance(1f);
		Assert.Equal("scene_Gate", Application.loadedLevelName);
		s = Load("scene_Hideout");
		Program.Click(s.dialogue);
		Program.Click(s.temple);
		Program.Click(s.travel);
		Host.Advance(1f);
		Assert.Equal("scene_Hideout " + s.travel.disabledText, Application.loadedLevelName + " " + s.travel.label.text);
	}

	[Fact]
	public void DemoEndWipesProgressAndLoadsTheMainMenu()
	{
		Scene s = Load();
		s.player.SaveProgress();
		s.travel.StartCoroutine(s.travel.StaticLoadDemoEnd());
		Host.Advance(1f);
		Assert.False(PlayerPrefs.HasKey("StartGame"));
		Assert.Equal("MainMenu scene_LoadScreen", PlayerPrefs.GetString("NextLevelAfterLoading", "") + " " + Application.loadedLevelName);
	}

	[Fact]
	public void ItemsFollowTheirEventAreAwardedOnceAndShowTheirDetails()
	{
		Scene s = Load();
		Assert.True(s.key.gameObject.activeSelf && s.key.Awarded && !s.lamp.gameObject.activeSelf);
		s.player.ChangeEvent("MetOldMan", "True");
		Assert.True(s.lamp.gameObject.activeSelf);
		Assert.Equal("10 30", s.player.itemReceivedLabel.text + " " + s.player.Save["Sparks"]);
		s.player.ChangeEvent("FoundLamp", "False");
		Assert.False(s.lamp.gameObject.activeSelf);
		s.player.ChangeEvent("FoundLamp", "True");
		Assert.Equal("30", s.player.Save["Sparks"]);
		Program.Click(s.key);
		Assert.Equal("[000000]Key title[-] [000000]Key details[-]", s.player.ItemName.text + " " + s.player.ItemDescription.text);
		s.lamp.PartialDE();
		Program.Click(s.lamp);
		Assert.Equal("[000000]Key details[-]", s.player.ItemDescription.text);
		Assert.Contains("GoalScene NoSuchEvent for Coin", Logged(() => Load()));
	}

	[Fact]
	public void TheItemDrawerOpensClosesAndHidesTheItemNote()
	{
		Scene s = Load();
		Program.Click(s.key);
		Program.Click(s.drawer);
		Assert.True(s.drawer.drawer.tweenTarget.activeSelf && s.drawer.handle.spriteName == "handle_open");
		Assert.False(NewNotification.Instance.PlayNotificationWithTag("ItemNote", false, false, DisableCondition.DoNotDisable));
		Program.Click(s.drawer);
		Assert.False(s.drawer.drawer.tweenTarget.activeSelf || s.drawer.handle.spriteName != "handle_closed");
	}

	[Fact]
	public void KeywordButtonsReuseThePoolChainIndicesAndOpenTheCodex()
	{
		Scene s = Load();
		KeywordButton root = s.keyword;
		KeywordButton second = root.FindUnused(s.keywordPrefab);
		Assert.Equal(16, root.FindUnused(s.keywordPrefab).Index);
		root.SetUnused();
		Assert.False(second.KeywordCollider.enabled);
		Assert.Same(root, root.FindUnused(s.keywordPrefab));
		Assert.Same(second, root.FindUnused(s.keywordPrefab));
		s.player.codex.SetActive(false);
		Program.Click(s.mapTab);
		second.gameObject.SendMessage("OnPress", false);
		Assert.True(s.player.codex.activeSelf && s.peopleTab.GetComponent<UICheckbox>().isChecked && !s.mapTab.GetComponent<UICheckbox>().isChecked);
		Assert.True(s.oldMan.CheckBox.isChecked && s.peopleName.text == "Someone you have not met");
		root.name = "Dragon";
		Assert.Contains("Codex entry Dragon doesn't exist.", Logged(() => root.gameObject.SendMessage("OnPress", false)));
	}

	[Fact]
	public void PeopleAreWhereTheLastTrueEventPutsThem()
	{
		Scene s = Load();
		Assert.Equal("Hideout High Market", s.oldMan.Location + " " + s.physician.Location);
		s.player.ChangeEvent("MetOldMan", "True");
		Assert.Equal("Temple Outer", s.oldMan.Location);
	}

	[Fact]
	public void MapEntriesShowWhereThePlayerIsAndArmTravel()
	{
		Scene s = Load();
		Assert.True(s.gate.playerIsHereObjs[0].activeSelf && !s.temple.playerIsHereObjs[0].activeSelf && s.shown["NewLocation"].activeSelf);
		Assert.Equal("0.5 10", s.gate.icon.color.g + " " + s.player.newLocationLabel.text);
		Program.Click(s.gate);
		Assert.True(s.gate.visual.gameObject.activeSelf);
		Program.Click(s.temple);
		Assert.False(s.gate.visual.gameObject.activeSelf);
		Assert.Equal("[000000]TempleOuter title[-]\n\n[000000]TempleOuter details[-]scene_TempleOuter", s.mapText.text + s.travel.LevelToLoad);
		Program.Click(s.temple);
		Assert.Equal(string.Empty, s.mapText.text + s.travel.LevelToLoad);
	}

	[Fact]
	public void EntryStatesAreKeptThroughTheSave()
	{
		Scene s = Load();
		Assert.True(s.temple.New && s.shown["NewCodex"].activeSelf);
		Program.Click(s.temple);
		s.player.SaveProgress();
		PlayerPrefs.SetString("OldMan-PeopleEntry-PeopleEntry", "Clicked");
		s = Load("scene_Gate", false);
		Assert.True(s.temple.Seen && !s.temple.New && s.ruins.New);
		Assert.True(s.oldMan.Seen && !s.oldMan.New && !s.physician.Seen);
		Assert.Equal("Awarded 20", s.player.Save["KeyStartGame-Item"] + " " + s.player.Save["Sparks"]);
	}

	[Fact]
	public void CodexQuestCountsSeenEntriesAndHoldsAtTarget()
	{
		Scene s = Load();
		Assert.Equal("3/4", s.quest.label.text);
		s.oldMan.NewEntryNotification();
		Host.Advance(0f);
		Assert.Equal("4/4", s.quest.label.text);
		s.quest.target = 2;
		Host.Advance(0f);
		Assert.Equal("2/2", s.quest.label.text);
	}

	[Fact]
	public void PeopleEntriesShowHiddenTextsUntilSeen()
	{
		Scene s = Load();
		Assert.Equal("Stranger", s.oldMan.GetComponentInChildren<UILabel>().text);
		Program.Click(s.oldMan);
		Assert.Equal("Someone you have not met|Unknown|Nothing is known yet.|", Person(s));
		Program.Click(s.oldMan);
		s.oldMan.NewEntryNotification();
		Program.Click(s.oldMan);
		Assert.Equal("[000000]Old Man[-]|Hideout|[000000]OldMan details[-]|OldMan_portrait", Person(s));
		Program.Click(s.oldMan);
		Assert.Equal("|||", Person(s));
	}

	[Fact]
	public void PopupsShowOnceWhenTheirEventFiresAndChangeAnEvent()
	{
		Scene s = Load();
		Assert.Equal("Welcome to the city. True", s.dialogue.textLabel.text + " " + s.player.Save["StartGame"]);
		Program.Click(s.dialogue);
		Assert.False(DialogueTextList.ActiveTalking);
		s.player.ChangeEvent("MetOldMan", "True");
		Assert.Equal("The old man lost his lamp. True", s.dialogue.textLabel.text + " " + s.player.Save["FoundLamp"]);
		s.player.SaveProgress();
		PlayerPrefs.SetString("StartGame", "False");
		s = Load("scene_Gate", false);
		Assert.False(DialogueTextList.ActiveTalking);
		Assert.Equal("False", s.player.Save["StartGame"]);
	}

	[Fact]
	public void TabsClearTheirNotificationAndPointVoiceOverAtTheirType()
	{
		Scene s = Load();
		s.oldMan.NewEntryNotification();
		Program.Click(s.dialogue);
		Program.Click(s.oldMan);
		Program.Click(s.peopleTab);
		Assert.False(s.shown["PeopleTabNotification"].activeSelf);
		AudioSource voice = s.voice.GetComponent<AudioSource>();
		Program.Click(s.voice);
		Assert.True(voice.isPlaying && s.peopleTab.cCO.target.activeSelf);
		Program.Click(s.mapTab);
		Assert.False(voice.isPlaying || s.peopleTab.cCO.target.activeSelf);
		Program.Click(s.voice);
		Assert.False(voice.isPlaying);
	}

	[Fact]
	public void VoiceOverPlaysTheFirstClipNamedAfterTheEntry()
	{
		Scene s = Load();
		Program.Click(s.peopleTab);
		Program.Click(s.oldMan);
		Program.Click(s.voice);
		Assert.Equal("OldMan_VO", s.voice.GetComponent<AudioSource>().clip.name);
		Program.Click(s.physician);
		Program.Click(s.voice);
		Assert.False(s.voice.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void NotificationsAnswerWhetherTheyPlayed()
	{
		Load();
		Assert.False(NewNotification.Instance.PlayNotificationWithTag("NoSuchTag", true, true, DisableCondition.DoNotDisable));
		Assert.False(NewNotification.Instance.PlayNotificationWithTag("NewLocation", true, false, DisableCondition.DoNotDisable));
		Assert.True(NewNotification.Instance.PlayNotificationWithTag("NewLocation", true, true, DisableCondition.DoNotDisable));
	}

	[Fact]
	public void TextHelpersSpaceNamesAndColourText()
	{
		Assert.Equal("Old Man", Interactable.AddSpacesToSentence("OldMan", false));
		Assert.Equal("The HTML Page|The H T M L Page", Interactable.AddSpacesToSentence("TheHTMLPage", true) + "|" + Interactable.AddSpacesToSentence("TheHTMLPage", false));
		Assert.Equal("[FF8000]hot[-]", ColorFX.AddTextColor("hot", new Color(1f, 0.5f, 0f)));
	}

	[Fact]
	public void EntriesStartBeforeAnySharedStaticsExist()
	{
		Scene.Build("scene_Gate");
		typeof(MenuEntry).GetField("statics", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		Host.RunStart();
		Assert.Equal(5, PlayerController.Instance.CodexEntries.Count);
	}
}
