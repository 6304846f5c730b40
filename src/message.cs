using UnityEngine;
using System;

/// <summary>
/// Scales the font to screen height, clears its text and the shared strings tests1 and tests2 on
/// start, and from the first Update on keeps its starting x.
/// </summary>
[System.Serializable]
public class message : MonoBehaviour
{
	public object localpx;
	
	[NonSerialized]
	public static string tests1;
	
	[NonSerialized]
	public static string tests2;
	
	public virtual void  Start()
	{
		// At 800 pixels tall this gives 9 * 800 / 400 = 18.
		guiText.fontSize = Mathf.RoundToInt(9 * Screen.height / 400f);
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
		guiText.text = string.Empty;
		tests1 = string.Empty;
		tests2 = string.Empty;
	}
	
	public virtual void  Update()
	{
		var lPosition = transform.localPosition;
		lPosition.x = (float)localpx;
		transform.localPosition = lPosition;
	}
}
