/*
 * Builds one level in code as the engine would load it: each object gets the name, tag, parent,
 * components and field values the game's scripts look up. The order matters. Notifications and
 * sounds exist before the player; the player object stays inactive while its fields are filled, so
 * that its Awake, which reads the save and calls MenuEntry.NewStatics, sees them and runs before
 * any entry exists. Codex entries, items, the keyword and the pop-ups follow, and Start runs only
 * when Program.Load calls it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One scene built in code as the engine would load it: objects with their tags, components and
/// the fields the inspector would set. An entry's component is added before its checkbox.
/// </summary>
public class Scene
{
	public PlayerController player;
	public FastTravelButton travel;
	public MapEntry gate, temple, ruins;
	public PeopleEntry oldMan, physician;
	public Item key, lamp;
	public TabManager mapTab, peopleTab;
	public VoiceOverButton voice;
	public ItemDragHandle drawer;
	public KeywordButton keywordPrefab, keyword;
	public CodexEntriesQuest quest;
	public DialogueTextList dialogue;
	public AudioSource alert;
	public UILabel mapText, peopleText, peopleName, peopleLocation;
	/// <summary>
	/// Maps each notification tag to the object that notification shows, so prints can see whether
	/// a pop-up is up.
	/// </summary>
	public Dictionary<string, GameObject> shown = new Dictionary<string, GameObject>();

	/// <summary>
	/// The scene in the given level, read from what PlayerPrefs holds; Start is not yet run.
	/// </summary>
	public static Scene Build(string level)
	{
		Host.NewScene(level);
		Scene s = new Scene();
		NewNotification notification = Add<NewNotification>("Notifications");
		// PlayNotificationWithTag finds a tween by its GameObject's tag, so each tween below is
		// tagged with its own name.
		notification.notifications = new List<UIButtonTween>();
		// There are seven tags; the last two match the tabs' nTag values, for example "PeopleTab"
		// + "Notification", and "NewCodex" matches CodexEntry.NewNotificationTag.
		foreach (string tag in new string[] { "ItemReceived", "ItemNote", "NewInventory", "NewLocation", "NewCodex", "MapTabNotification", "PeopleTabNotification" })
		{
			UIButtonTween tween = Tween(tag, tag);
			notification.notifications.Add(tween);
			s.shown[tag] = tween.tweenTarget;
		}
		Add<AudioSource>("ListSound", "ListSound").clip = new AudioClip { name = "list" };
		s.alert = Add<AudioSource>("NotificationSound", "NotificationSound");
		s.alert.clip = new AudioClip { name = "alert" };

		GameObject playerObject = Make("Player");
		// A component added to an inactive object does not run Awake until the object is
		// activated, so PlayerController.Awake waits until the fields below are set.
		playerObject.SetActive(false);
		s.player = playerObject.AddComponent<PlayerController>();
		// Awake loads only these events, each defaulting to "False"; Sparks is read separately.
		s.player.events = new List<string> { "StartGame", "MetOldMan", "FoundLamp" };
		s.player.ItemName = Add<UILabel>("ItemName");
		s.player.ItemDescription = Add<UILabel>("ItemDescription");
		s.player.itemReceivedLabel = Add<UILabel>("ItemReceivedSparks");
		s.player.newLocationLabel = Add<UILabel>("NewLocationSparks");
		s.player.TravelButton = Tween("TravelButton").gameObject;
		s.player.codex = Make("Codex");
		s.dialogue = s.player.dialogueTextList = Add<DialogueTextList>("Dialogue");
		s.dialogue.textLabel = Add<UILabel>("DialogueText");
		s.dialogue.nameLabel = Add<UILabel>("DialogueName");
		s.dialogue.portrait = Add<UISprite>("DialoguePortrait");
		s.player.locationTracker = playerObject.AddComponent<LocationTracker>();
		// Arguments after the name pair up as event, location: the Old Man is in Hideout once
		// StartGame is "True", and in Temple Outer once MetOldMan is "True" too.
		s.player.locationTracker.LInfo = new List<CharacterLocationInfo> { Character("OldMan", "StartGame", "Hideout", "MetOldMan", "Temple Outer"), Character("Physician", "StartGame", "High Market") };
		playerObject.SetActive(true);

		Transform codex = s.player.codex.transform;
		// Both tabs use this object as radioButtonRoot, so checking one unchecks the other.
		Transform tabs = Make("Tabs", "Untagged", codex).transform;
		s.mapTab = Tab("MapTab", "MapEntry", tabs);
		s.peopleTab = Tab("PeopleTab", "PeopleEntry", tabs);
		s.mapText = Add<UILabel>("MapDescription", "MapDescription", codex);
		s.peopleText = Add<UILabel>("PeopleDescription", "PeopleDescription", codex);
		s.peopleName = Add<UILabel>("PeopleName", "PeopleNameLabel", codex);
		s.peopleLocation = Add<UILabel>("PeopleLocation", "PeopleLocLabel", codex);
		Make("VoiceOverObject", "PeoGo", codex);
		GameObject voiceObject = Make("VoiceOver", "VOSound", codex);
		voiceObject.AddComponent<AudioSource>();
		s.voice = voiceObject.AddComponent<VoiceOverButton>();
		s.voice.clips = new List<AudioClip> { new AudioClip { name = "Gate_VO" }, new AudioClip { name = "OldMan_VO" }, new AudioClip { name = "OldMan_VO_Long" } };

		s.travel = Add<FastTravelButton>("FastTravel", "FastTravelButton");
		// The travel step in scene_Hideout depends on this entry.
		s.travel.DisabledScenes = new List<string> { "scene_Hideout" };
		s.travel.label = Add<UILabel>("FastTravelLabel");
		s.travel.disabledText = "No fast travel from here.";

		// CodexEntry.Start adds each entry to a dictionary keyed by eName with Add, so eNames must
		// be unique.
		s.gate = Map("Gate", "scene_Gate", codex);
		s.temple = Map("TempleOuter", "scene_TempleOuter", codex);
		s.ruins = Map("Ruins", "scene_Ruins", codex);
		s.oldMan = Person("OldMan", "Old Man", codex);
		s.physician = Person("Physician", "Physician", codex);

		Transform inventory = Make("Inventory").transform;
		s.key = Thing("Key", "StartGame", inventory);
		s.lamp = Thing("Lamp", "FoundLamp", inventory);
		// The Coin is keyed on an event that is not in the player's events list.
		Thing("Coin", "NoSuchEvent", inventory);
		s.drawer = Add<ItemDragHandle>("DrawerHandle");
		s.drawer.drawer = Tween("Drawer");
		// With DisableAfterReverse, the tween stub hides the drawer when it plays in reverse; in
		// forward it only shows it.
		s.drawer.drawer.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
		s.drawer.handle = s.drawer.gameObject.AddComponent<UISprite>();
		s.drawer.openSprite = "handle_open";
		s.drawer.closedSprite = "handle_closed";

		GameObject keyword = Make("KeywordPrefab");
		keyword.AddComponent<BoxCollider>();
		s.keywordPrefab = keyword.AddComponent<KeywordButton>();
		s.keyword = KeywordButton.NewKeywordButton(s.keywordPrefab, "OldMan", "OldMan", 4, new Vector2(60f, 20f), codex, Vector3.zero, Vector3.one);
		s.quest = Add<CodexEntriesQuest>("CodexQuest");
		// The quest label reads as counter/4.
		s.quest.target = 4;
		s.quest.label = s.quest.gameObject.AddComponent<UILabel>();

		// The pop-up waits until StartGame is "False", which a new game gives through Awake's
		// default.
		Popup("Welcome", "StartGame", "False", "Welcome to the city.", "StartGame");
		// The pop-up waits until MetOldMan is "True"; ChangeEvent re-checks interactables keyed on
		// that event.
		Popup("Elder", "MetOldMan", "True", "The old man lost his lamp.", "FoundLamp");
		return s;
	}

	private static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.parent = parent;
		return made;
	}

	private static T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component
	{
		return Make(name, tag, parent).AddComponent<T>();
	}

	private static UIButtonTween Tween(string name, string tag = "Untagged")
	{
		UIButtonTween tween = Add<UIButtonTween>(name, tag);
		tween.tweenTarget = Make(name + "Shown");
		// Each notification's target starts hidden and shows only when played forward.
		tween.tweenTarget.SetActive(false);
		return tween;
	}

	private static CharacterLocationInfo Character(string name, params string[] eventsAndLocations)
	{
		CharacterLocationInfo info = new CharacterLocationInfo { CharacterName = name, LocationMappings = new List<CharacterLocationInfo.LocationMap>() };
		for (int i = 0; i < eventsAndLocations.Length; i += 2)
		{
			info.LocationMappings.Add(new CharacterLocationInfo.LocationMap { eventName = eventsAndLocations[i], location = eventsAndLocations[i + 1] });
		}
		return info;
	}

	private static TabManager Tab(string tag, string entryType, Transform tabs)
	{
		TabManager tab = Add<TabManager>(tag, tag, tabs);
		tab.gameObject.AddComponent<UICheckbox>().radioButtonRoot = tabs;
		tab.nTag = tag + "Notification";
		tab.tFlag = entryType;
		// The controlled object sits on its own object, and its page stays hidden until its
		// checkbox activates it.
		tab.cCO = Add<UICheckboxControlledObject>(tag + "Control");
		tab.cCO.target = Make(tag + "Page");
		tab.cCO.target.SetActive(false);
		return tab;
	}

	private static T Entry<T>(string eName, Transform parent) where T : MenuEntry
	{
		T entry = Add<T>(eName, "Untagged", parent);
		entry.gameObject.AddComponent<UICheckbox>();
		Add<UILabel>(eName + "Label", "Untagged", entry.transform);
		entry.eName = eName;
		entry.titleOrDescription = eName + " title";
		entry.details = eName + " details";
		return entry;
	}

	private static MapEntry Map(string eName, string level, Transform codex)
	{
		MapEntry map = Entry<MapEntry>(eName, codex);
		map.levelName = level;
		// ChangeNameLabel shows this name while the entry is unseen.
		map.hiddenEName = "Unknown place";
		map.visual = Add<UISprite>(eName + "Image", "Untagged", map.transform);
		map.icon = Add<UISprite>(eName + "Icon", "Untagged", map.transform);
		map.playerIsHereObjs = new List<GameObject> { Make(eName + "PlayerIsHere", "Untagged", map.transform) };
		map.playerIsHereColor = new Color(1f, 0.5f, 0f);
		return map;
	}

	private static PeopleEntry Person(string eName, string title, Transform codex)
	{
		PeopleEntry person = Entry<PeopleEntry>(eName, codex);
		person.titleOrDescription = title;
		person.hiddenEName = "Stranger";
		person.hiddenTitleOrDescription = "Someone you have not met";
		// HiddenTitleSet joins the hidden title and details with a blank line while the entry is
		// unchecked.
		person.hiddenDetails = "Nothing is known yet.";
		person.hiddenLocation = "Unknown";
		person.portrait = Add<UISprite>(eName + "Portrait", "Untagged", person.transform);
		person.portraitName = eName + "_portrait";
		return person;
	}

	private static Item Thing(string eName, string keyScene, Transform inventory)
	{
		Item item = Entry<Item>(eName, inventory);
		item.keyScene = keyScene;
		item.item = Make(eName + "Icon", "Untagged", item.transform);
		return item;
	}

	private static void Popup(string name, string waitFor, string state, string text, string eventToChange)
	{
		PopupMessage popup = Add<PopupMessage>(name);
		popup.keyScene = waitFor;
		popup.keyState = state;
		popup.tutorialText = text;
		popup.eventToChange = eventToChange;
		popup.showName = "Guide";
		popup.portraitName = "guide_portrait";
	}
}
