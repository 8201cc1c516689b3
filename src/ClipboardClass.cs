using UnityEngine;

/// <summary>
/// The "Helper" object's clipboard: the text GUIClass shares (a won game's result) goes onto the
/// system clipboard.
/// </summary>
public class ClipboardClass : MonoBehaviour
{
	static public string clipBoard
	{
		get { return GUIUtility.systemCopyBuffer; }
		set { GUIUtility.systemCopyBuffer = value; }
	}
}
