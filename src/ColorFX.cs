using UnityEngine;

/// <summary>
/// NGUI colour markup for label text.
/// </summary>
public static class ColorFX
{
	/// <summary>
	/// Wraps the text as "[RRGGBB]text[-]".
	/// </summary>
	public static string AddTextColor(string text, Color color)
	{
		return "[" + Hex(color.r) + Hex(color.g) + Hex(color.b) + "]" + text + "[-]";
	}

	private static string Hex(float channel)
	{
		return ((int)System.Math.Round(channel * 255f)).ToString("X2");
	}
}
