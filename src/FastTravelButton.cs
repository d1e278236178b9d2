/*
 * Starts a fast-travel scene load for the scene picked on the map, and can also send the game back
 * to the main menu after wiping progress. Map entries set LevelToLoad. A click is accepted only
 * when that target is set, the current scene is not in DisabledScenes, and no dialogue is active.
 * The coroutine plays the travel button's tween, waits one second, then passes LeaveButton the
 * target and a second scene chosen from FastTravelPrevMap by the scene being left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FastTravelButton : ButtonMod
{
	private const string STDK = "Standard Key";
	private string levelToLoad;
	private UIButtonTween uBT;
	private bool playing = false;
	private bool canFT = true;
	public List<string> DisabledScenes;
	public bool disableFTDemoEnd;
	public UILabel label;
	public string disabledText = string.Empty;
	private AltDialogueTextList aDTL;

	/// <summary>
	/// For each target scene, maps the current scene to the second argument of LoadFromFastTravel,
	/// with STDK as the fallback. Going to scene_TempleOuter from scene_Hideout yields
	/// scene_TempleInner; from scene_Gate, which has no row there, it yields scene_HighRes. Click
	/// refuses any target that is not an outer key.
	/// </summary>
	private Dictionary<string, Dictionary<string, string>> FastTravelPrevMap = new Dictionary<string, Dictionary<string, string>>()
	{
		{
			"scene_Hideout",
			new Dictionary<string, string>()
			{{STDK,"scene_TempleInner"}}
		},
		{
			"scene_TempleInner",
			new Dictionary<string, string>()
			{{STDK,"scene_TempleOuter"},{"scene_Hideout","scene_Hideout"},{"scene_StorageRoom","scene_StorageRoom"}}
		},
		{
			"scene_StorageRoom",
			new Dictionary<string, string>()
			{{STDK,"scene_TempleInner"}}
		},
		{
			"scene_TempleOuter",
			new Dictionary<string, string>()
			{{STDK,"scene_HighRes"},{"scene_TempleInner","scene_TempleInner"},
				{"scene_Hideout","scene_TempleInner"},{"scene_LowTownRes","scene_LowTownRes"},
				{"scene_LowTownMarket","scene_LowTownRes"}
			}
		},
		{
			"scene_LowTownRes",
			new Dictionary<string, string>()
			{{STDK,"scene_TempleOuter"},{"scene_LowTownMarket","scene_LowTownMarket"}}
		},
		{
			"scene_LowTownMarket",
			new Dictionary<string, string>()
			{{STDK,"scene_LowTownRes"}}
		},
		{
			"scene_HighRes",
			new Dictionary<string, string>()
			{{STDK,"scene_TempleOuter"},{"scene_Gate","scene_HighMarket"},
				{"scene_Gate_Exterior","scene_HighMarket"},{"scene_HighMarket","scene_HighMarket"},
				{"scene_RomanTent","scene_HighMarket"},{"scene_AbandonedHome","scene_AbandonedHome"},
				{"scene_PhysicianHome","scene_PhysicianHome"}
			}
		},
		{
			"scene_AbandonedHome",
			new Dictionary<string, string>()
			{{STDK,"scene_HighTownRes"}}
		},
		{
			"scene_PhysicianHome",
			new Dictionary<string, string>()
			{{STDK,"scene_HighTownRes"}}
		},
		{
			"scene_HighMarket",
			new Dictionary<string, string>()
			{{STDK,"scene_HighRes"}}
		},
		{
			"scene_Gate",
			new Dictionary<string, string>()
			{{STDK,"scene_Hideout"}}
		},
		{
			"scene_Gate_Exterior",
			new Dictionary<string, string>()
			{{STDK,"scene_Gate"}}
		}
	};

	void Start()
	{
		uBT = PlayerController.Instance.TravelButton.GetComponent<UIButtonTween>();
		// List.Find returns null when no name matches, so travel stays allowed unless the loaded
		// scene is listed; a disabled button shows disabledText instead.
		canFT = DisabledScenes.Find(d => { return d.Equals(Application.loadedLevelName); }) == null;
		if (!canFT)
		{
			label.text = disabledText;
		}
	}

	protected override bool CanClick()
	{
		return !string.IsNullOrEmpty(LevelToLoad) && canFT && !DialogueTextList.ActiveTalking;
	}

	protected override void Click()
	{
		// The playing flag stops a second click from starting another coroutine while the first is
		// still waiting.
		if (!playing)
		{
			if (FastTravelPrevMap.ContainsKey(LevelToLoad))
			{
				playing = true;
				StartCoroutine(FastTravel());
			}
			else
			{
				Debug.LogError("Level " + LevelToLoad + " doesn't exist.");
			}
		}
	}

	private IEnumerator FastTravel()
	{
		uBT.Play(true);
		yield return new WaitForSeconds(1f);
		// Falls back to STDK when the target's row has no entry for the scene being left.
		string prev = FastTravelPrevMap[LevelToLoad].ContainsKey(Application.loadedLevelName)?
			Application.loadedLevelName:STDK;
		LeaveButton.LoadFromFastTravel(LevelToLoad,FastTravelPrevMap[LevelToLoad][prev]);
	}

	public string LevelToLoad
	{
		get
		{
			return levelToLoad;
		}
		set
		{
			levelToLoad = value;
		}
	}

	public IEnumerator StaticLoadDemoEnd()
	{
		uBT.Play(true);
		yield return new WaitForSeconds(1f);
		// Progress is wiped before the loading scene is told to go to MainMenu next.
		PlayerController.WipeProgress();
		PlayerPrefs.SetString("NextLevelAfterLoading","MainMenu");
		Application.LoadLevel("scene_LoadScreen");
	}
}
