using UnityEngine;

/// <summary>
/// Base of the game's buttons: NGUI's click calls Click when CanClick allows it, unless the press
/// was dragged and DisableOnDrag is set.
/// </summary>
public abstract class ButtonMod : MonoBehaviour
{
	private bool disableOnDrag;
	private bool dragged;

	protected virtual void Awake()
	{
	}

	void OnPress(bool isDown)
	{
		if (isDown)
		{
			dragged = false;
		}
	}

	void OnDrag(Vector2 delta)
	{
		dragged = true;
	}

	void OnClick()
	{
		if (CanClick() && !(dragged && disableOnDrag))
		{
			Click();
		}
	}

	protected abstract bool CanClick();
	protected abstract void Click();

	public bool DisableOnDrag
	{
		get
		{
			return disableOnDrag;
		}
		set
		{
			disableOnDrag = value;
		}
	}
}
