
/// <summary>
/// Moves the object to local x -1000 on start, then each frame puts it back at its starting x only
/// while GM.level is zero or below.
/// </summary>
[System.Serializable]
public class logo : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Starting local x, stored boxed and cast back to float in Update.
	/// </summary>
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
		if (GM.level > 0) {
			var lPosition = transform.localPosition;
			lPosition.x = -1000;
			transform.localPosition = lPosition;
		} else {
			var lPosition = transform.localPosition;
			lPosition.x = (float)localpx;
			transform.localPosition = lPosition;
		}
	}
}
