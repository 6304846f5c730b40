using UnityEngine;

/// <summary>
/// Shown at its starting local x only on level 22 and at x -1000 elsewhere. A click opens a fixed
/// web address through Application.OpenURL.
/// </summary>
[System.Serializable]
public class wine : MonoBehaviour
{
	public object localpx;
	
	public virtual void  Start()
	{
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
	}
	
	public virtual void  OnMouseDown()
	{
		Application.OpenURL("http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=209195.10001599&type=4&subid=0");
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
