using UnityEngine;

/// <summary>
/// The "Helper" object's drop down list, used by GUIClass for the save slots and the saved games.
/// </summary>
public class Popup : MonoBehaviour
{
	/// <summary>
	/// Draws a button with buttonContent at position, which opens or closes the list. While showList
	/// is true each entry of listContent is drawn below it, one row of 20 pixels each. A click
	/// on an entry sets listEntry to its index, closes the list and returns true; otherwise returns
	/// false. listContent may be null or empty when there is nothing to list.
	/// </summary>
	static public bool List(Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] listContent, GUIStyle listStyle)
	{
		const int entryHeight = 20;
		int i;
		bool picked = false;
		Rect entryRect;

		if (GUI.Button(position, buttonContent))
			showList = !showList;

		if (showList && listContent != null)
		{
			for (i = 0; i < listContent.Length; i++)
			{
				entryRect = new Rect(position.x, position.y + position.height + i * entryHeight, position.width, entryHeight);
				if (listContent[i] != null && GUI.Button(entryRect, listContent[i], listStyle))
				{
					listEntry = i;
					picked = true;
				}
			}
			if (picked)
				showList = false;
		}
		return picked;
	}
}
