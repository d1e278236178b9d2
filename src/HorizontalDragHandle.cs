using UnityEngine;

/// <summary>
/// Handle of a drawer: a click opens the drawer, or closes it when it is the open one, and swaps
/// the handle's sprite.
/// </summary>
public class HorizontalDragHandle : MonoBehaviour
{
	protected static HorizontalDragHandle open;
	protected PlayerController player;
	public UIButtonTween drawer;
	public UISprite handle;
	public string openSprite, closedSprite;

	void Start()
	{
		player = PlayerController.Instance;
	}

	void OnClick()
	{
		drawer.Play(open != this);
		SwapSprites();
	}

	/// <summary>
	/// After this, open names the drawer now open.
	/// </summary>
	protected virtual void SwapSprites()
	{
		open = open == this ? null : this;
		handle.spriteName = open == this ? openSprite : closedSprite;
	}
}
