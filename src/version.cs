using UnityEngine;

/// <summary>
/// Font scaled to screen height, 10 points per 400 pixels and rounded. Shown at its starting x only
/// when GM.level is 22 and at x -1000 otherwise.
/// </summary>
[System.Serializable]
public class version : MonoBehaviour
{
	public object localpx;
	
	public virtual void  Start()
	{
		guiText.fontSize = Mathf.RoundToInt(10 * Screen.height / 400f);
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
	}
	
	public virtual void  Update()
	{
		if (GM.level == 22) {
			var lPosition = transform.localPosition;
			lPosition.x = (float)localpx;
			transform.localPosition = lPosition;
		} else {
			var lPosition = transform.localPosition;
			lPosition.x = -1000;
			transform.localPosition = lPosition;
		}
	}
}
