/*
 * Inventory entry whose visibility follows the save value stored under keyScene. Exactly "True"
 * shows it and moves it into player.Open; any other value hides it and moves it into
 * player.Closed. Start checks once as a silent start pass, and DisableEnable can be called again
 * later. The first enable raises the new-entry notice and stores AWARDED, but the item-received
 * notice and the spark award play only outside the start pass.
 */
using UnityEngine;

public class Item : MenuEntry
{
	public GameObject item;
	public string keyScene = "StartGame";

	protected override void Start()
	{
		base.Start();
		CanEnable();
	}

	protected override void SetNameLabel()
	{
		nameLabel = player.ItemName;
	}

	/// <summary>
	/// With MenuEntry's suffix added, eName "Key" and keyScene "StartGame" give the save key
	/// "KeyStartGame-Item".
	/// </summary>
	protected override string SetSaveName()
	{
		return eName + keyScene;
	}

	private void CanEnable()
	{
		if (player.Save.ContainsKey(keyScene))
		{
			DisableEnable(true);
		}
		else
		{
			Debug.Log("GoalScene " + keyScene + " for " + eName + " does not exist in player settings.");
		}
	}

	public void DisableEnable(bool start = false)
	{
		if (player.Save[keyScene].Equals("True"))
		{
			EnableEvent(start);
		}
		else
		{
			DisableEvent();
		}
	}

	private void DisableEvent()
	{
		SetClicked();
		if (player.Open.Contains(this))
		{
			player.Open.Remove(this);
		}

		if (!player.Closed.Contains(this))
		{
			TotalDE(false);
			player.Closed.Add(this);
		}
	}

	private void EnableEvent(bool start)
	{
		TotalDE(true);
		if (!player.Open.Contains(this))
		{
			player.Open.Add(this);
			NewEntryNotification(false);
			if (!awarded)
			{
				if (!start)
				{
					NewNotification.Instance.PlayNotificationWithTag("ItemReceived",true,true,AnimationOrTween.DisableCondition.DoNotDisable);
					player.SetItemLabel(sparks);
				}
				// Written after NewEntryNotification has stored SEEN, so the final value is
				// AWARDED.
				player.Save[SaveName] = AWARDED;
				awarded = true;
			}
		}

		if (player.Closed.Contains(this))
		{
			player.Closed.Remove(this);
		}
	}

	public void TotalDE(bool active = false)
	{
		Active3_5.SetActiveRecursively(gameObject, active);
	}

	public void PartialDE()
	{
		TotalDE(true);
		// Shows the entry but hides its item object, so Click then plays the note notice with
		// false instead of showing the details.
		Active3_5.SetActiveRecursively(item, false);
	}

	protected override void Click()
	{
		if (item.activeSelf)
		{
			StaticEntry = this;
			nameLabel.text = titleOrDescription;
			StaticLabel.text = details;
			NewNotification.Instance.PlayNotificationWithTag("ItemNote", true, false, AnimationOrTween.DisableCondition.DoNotDisable);
		}
		else
		{
			NewNotification.Instance.PlayNotificationWithTag("ItemNote", false, false, AnimationOrTween.DisableCondition.DoNotDisable);
		}
	}

	/// <summary>
	/// Empty because AddToStatics below takes the shared description label from the player instead
	/// of finding it by tag.
	/// </summary>
	protected override string EntryStaticsTag()
	{
		return string.Empty;
	}

	internal override EntryStatics AddToStatics()
	{
		return new EntryStatics(player.ItemDescription, null);
	}

	protected override string NewNotificationTag()
	{
		return "NewInventory";
	}

	public override void NewEntryNotification(bool onStart = false)
	{
		if (!clicked)
		{
			if (NewNotification.Instance.PlayNotificationWithTag(NewNotificationTag(), true, false, AnimationOrTween.DisableCondition.DoNotDisable))
			{
				PlayAlert();
			}
			player.Save[SaveName] = SEEN;
			seen = true;
		}
	}

	public void SetClicked()
	{
		// Only moves Seen to Clicked; an awarded entry keeps its AWARDED value.
		if (seen && !awarded)
		{
			player.Save[SaveName] = CLICKED;
			clicked = true;
		}
	}

	public bool Awarded
	{
		get
		{
			return awarded;
		}
	}
}
