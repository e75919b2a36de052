// Stand-in for the EasyFont text-mesh plug-in: keeps the text and its colour, and prints each new text.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	private string text = string.Empty;
	public Color FontColorTop;

	public string Text
	{
		get { return text; }
		set
		{
			if (value != text) System.Console.WriteLine("[text] " + name + ": " + value);
			text = value;
		}
	}
}
