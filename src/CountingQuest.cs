using UnityEngine;

/// <summary>
/// Quest that recounts its progress every frame and shows it as counter/target.
/// </summary>
public abstract class CountingQuest : MonoBehaviour
{
	public int target;
	public UILabel label;
	protected int counter;

	void Update()
	{
		SetCounter();
		label.text = counter + "/" + target;
	}

	protected abstract void SetCounter();

	public bool Complete
	{
		get
		{
			return counter >= target;
		}
	}
}
