/*
 * Pools collider buttons placed over keyword text; releasing a press opens the codex page named
 * after the object. The root button and its cloned children form one pool. SetUnused frees all of
 * them, and each FindUnused then hands out the first free one, cloning a new one when none is
 * free. Each button handed out gets an index one text length past the previous one, and its
 * collider is on exactly while it is Used.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeywordButton : MonoBehaviour
{
	private BoxCollider bc;
	private Vector2 keywordSize;
	private bool used;
	private string text;
	private int index, textLength;
	private List<KeywordButton> children;
	private KeywordButton previouslyUsed;

	void Awake()
	{
		bc = gameObject.GetComponent<BoxCollider>();
	}

	void OnPress(bool isDown)
	{
		if (!isDown)
		{
			PlayerController.Instance.OpenCodex(name);
		}
	}

	public KeywordButton FindUnused(KeywordButton clone)
	{
		bool found = !Used;
		KeywordButton temp = this;

		if (children == null)
		{
			children = new List<KeywordButton>();
		}

		for (int i = 0; i < children.Count && !found; i++)
		{
			found = !children[i].Used;
			if (found)
			{
				temp = children[i];
			}
		}

		if (!found)
		{
			temp = NewKeywordButton(clone, name, name, index, keywordSize,transform,Vector3.zero,Vector3.one);
			children.Add(temp);
		}

		// Chains positions: with root index 12 and textLength 5, a freed pool first hands out the
		// root with index 17, then a child with index 22.
		temp.index = previouslyUsed.index + textLength;
		previouslyUsed = temp;
		temp.Used = temp.bc.enabled = true;
		return temp;
	}

	public static KeywordButton NewKeywordButton(KeywordButton clone, string name, string text, int index, Vector2 keywordSize,Transform parent, Vector3 colliderPos, Vector3 colliderSize)
	{
		KeywordButton keyB = (KeywordButton)Instantiate(clone, parent.position, parent.rotation);
		keyB.name = name;
		keyB.TextLength = text.Length;
		keyB.transform.parent = parent;
		keyB.transform.localScale = Vector3.one;
		keyB.Index = index;
		keyB.KeywordSize = keywordSize;
		keyB.SetCollider(colliderPos, colliderSize);
		keyB.Used = true;
		// A new button chains from itself, so its first FindUnused counts from its own index.
		keyB.previouslyUsed = keyB;
		return keyB;
	}

	public void SetPreviouslyUsed(Vector3 colliderPos, Vector3 colliderSize)
	{
		// Places the collider of the button most recently handed out, which SetUnused resets to
		// the root.
		previouslyUsed.SetCollider(colliderPos, colliderSize);
	}

	public void SetCollider(Vector3 colliderPos, Vector3 colliderSize)
	{
		bc.center = colliderPos;
		bc.size = colliderSize;
	}

	public void SetUnused()
	{
		if (children != null)
		{
			for (int i = 0; i < children.Count; i++)
			{
				children[i].Used = false;
			}
		}
		Used = false;
		previouslyUsed = this;
	}

	public BoxCollider KeywordCollider
	{
		get
		{
			return bc;
		}
	}

	public Vector2 KeywordSize
	{
		get
		{
			return keywordSize;
		}
		set
		{
			keywordSize = value;
		}
	}

	public bool Used
	{
		get
		{
			return used;
		}
		set
		{
			// Keeps the used flag and the collider's enabled state equal.
			used = bc.enabled = value;
		}
	}

	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}

	public int TextLength
	{
		get
		{
			return textLength;
		}
		set
		{
			textLength = value;
		}
	}
}
