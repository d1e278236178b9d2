/*
 * After the sprite swap, hides the item note and, when this handle is the open one, marks every
 * open item as clicked.
 */
using UnityEngine;

public class ItemDragHandle : HorizontalDragHandle
{
	public string itemLabelTag = "ItemNote";
	protected override void SwapSprites()
	{
		base.SwapSprites();
		NewNotification.Instance.PlayNotificationWithTag(itemLabelTag, false, false, AnimationOrTween.DisableCondition.DoNotDisable);
        if (open == this)
        {
            for (int i = 0; i < player.Open.Count; i++)
            {
                player.Open[i].SetClicked();
            }
        }
	}
}
