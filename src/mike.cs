using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Visible only when GM.level is exactly 0; the park-then-restore order means the last write wins
/// each frame.
/// </summary>
[System.Serializable]
public class mike : MonoBehaviour
{
	public object localpx;
	
	public virtual void  Start()
	{
		localpx = transform.localPosition.x;
		
		var
		x = (-1000);
		var lPosition = transform.localPosition;
		var
		_0 = (lPosition.x = x);
		transform.localPosition = lPosition;
	}
	
	public virtual void  Update()
	{
		var
		x = (-1000);
		var lPosition = transform.localPosition;
		var
		_0 = (lPosition.x = x);
		transform.localPosition = lPosition;
		if (GM.level == 0) {
			object px = localpx;
			lPosition = transform.localPosition;
			_0 = (lPosition.x = RuntimeServices.UnboxSingle(px));
			transform.localPosition = lPosition;
		}
	}
}
