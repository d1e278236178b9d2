/*
 * Tab checkbox handler: checking a tab plays its nTag notice with DisableAfterReverse, stops any
 * voice-over and points the voice-over button at the tFlag type. Every state change is passed on
 * to the controlled object, and clicks are blocked during dialogue.
 */
using UnityEngine;

public class TabManager : ButtonMod
{
	public UICheckboxControlledObject cCO;
	public string nTag;
	public string tFlag;

	public void OnActivate(bool isChecked)
	{
		if (isChecked)
		{
            NewNotification.Instance.PlayNotificationWithTag(nTag, false, false, AnimationOrTween.DisableCondition.DisableAfterReverse);
            CodexEntry.VOButton.Stop();
           CodexEntry.VOButton.SetType(tFlag);
		}
		cCO.OnActivate(isChecked);
	}

	protected override bool CanClick()
	{
		return !DialogueTextList.ActiveTalking;
	}

	protected override void Click()
	{
		//dont have to do anything
	}
}
