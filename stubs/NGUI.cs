// Stand-in for the NGUI interface kit, not the kit: only the members the game's scripts call.
// Nothing is drawn; labels hold text, sprites hold a name and colour, and tweens end at once.
using UnityEngine;

namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0
	}
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public Color color;
}

/// <summary>
/// A click toggles it; every change calls OnActivate(bool) on the components of its GameObject.
/// Checking one of a radio group unchecks the others under the group's root.
/// </summary>
public class UICheckbox : MonoBehaviour
{
	private bool isCheckedNow;
	public Transform radioButtonRoot;

	public bool isChecked
	{
		get
		{
			return isCheckedNow;
		}
		set
		{
			if (isCheckedNow != value)
			{
				isCheckedNow = value;
				if (value && radioButtonRoot != null)
				{
					foreach (Transform child in radioButtonRoot)
					{
						UICheckbox other = child.gameObject.GetComponent<UICheckbox>();
						if (other != null && other != this)
						{
							other.isChecked = false;
						}
					}
				}
				gameObject.SendMessage("OnActivate", value);
			}
		}
	}

	void OnClick()
	{
		isChecked = !isChecked;
	}
}

/// <summary>
/// Shows or hides its target as its checkbox is checked.
/// </summary>
public class UICheckboxControlledObject : MonoBehaviour
{
	public GameObject target;

	public void OnActivate(bool isActive)
	{
		target.SetActive(isActive);
	}
}

/// <summary>
/// Forward shows its target; reverse hides it when it is to be disabled after reverse.
/// </summary>
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public AnimationOrTween.DisableCondition disableWhenFinished;

	public void Play(bool forward)
	{
		if (forward || disableWhenFinished == AnimationOrTween.DisableCondition.DisableAfterReverse)
		{
			tweenTarget.SetActive(forward);
		}
	}
}
