/*
 * Plays the voice-over for the selected codex entry of the active tab. Entry types are registered
 * by name, SetEntry records the latest entry of a registered type, and SetType picks which type a
 * click plays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class VoiceOverButton : ButtonMod
{
	private AudioSource voice;
	public List<AudioClip> clips;
	private Dictionary<Type, CodexEntry> entry;
	private Type curr = null;
	private string replacePattern = "[\\s]";

	protected override void Awake()
	{
		base.Awake();
		voice = GetComponent<AudioSource>();
		entry = new Dictionary<Type, CodexEntry>();
	}

	protected override bool CanClick()
	{
		return true;
	}

	protected override void Click()
	{
		if (curr != null)
		{
			if (entry[curr] != null)
			{
				if (entry[curr].HasVO)
				{
					// Picks the first clip whose name contains eName with whitespace removed, so
					// "Old Man" matches a clip named "OldMan_VO".
					voice.clip = clips.Find((c) => { return c.name.Contains(Regex.Replace(entry[curr].eName, replacePattern, string.Empty)); });
					Play();
				}
			}
		}
	}


	public void Clicked()
	{
		Click();
	}

	public void SetEntry(CodexEntry newEntry)
	{
		Type t = newEntry.GetType();
		if (entry.ContainsKey(t))
		{
			entry[t] = newEntry;
		}
	}

	public void SetType(string type)
	{
		Type t = ValidateType(type);
		if (t != null && entry.ContainsKey(t))
		{
			curr = t;
		}
		else
		{
			curr = null;
		}
	}

	public void RegisterType(string type)
	{
		Type t = ValidateType(type);
		if (t != null)
		{
			if (!entry.ContainsKey(t))
			{
				// Registered with no entry, so Click does nothing until SetEntry fills it.
				entry.Add(t, null);
			}
		}
	}

	private Type ValidateType(string type)
	{
		// A name that Type.GetType cannot resolve gives null and is ignored by both callers.
		return Type.GetType(type);
	}

	public void Play()
	{
		voice.Play();
	}

	public void Stop()
	{
		voice.Stop();
	}
}
