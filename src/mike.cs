using UnityEngine;

/// <summary>
/// Each frame moves the object to x -1000 and, only when GM.level is 0, puts it back at the x saved
/// in Start.
/// </summary>
[System.Serializable]
public class mike : MonoBehaviour
{
	public object localpx;
	
	public virtual void  Start()
	{
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
	}
	
	public virtual void  Update()
	{
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
		if (GM.level == 0) {
			lPosition = transform.localPosition;
			lPosition.x = (float)localpx;
			transform.localPosition = lPosition;
		}
	}
}
