using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Version text, shown only on screen 22.
/// </summary>
[System.Serializable]
public class version : MonoBehaviour
{
	public object localpx;
	
	public virtual void  Start()
	{
		// Font scales with screen height: 10 at 400 px.
		guiText.fontSize = Mathf.RoundToInt(10 * Screen.height / 400f);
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
		if (GM.level == 22) {
			var
			x = localpx;
			var lPosition = transform.localPosition;
			var
			_0 = (lPosition.x = RuntimeServices.UnboxSingle(x));
			transform.localPosition = lPosition;
		} else {
			var
			x = (-1000);
			var lPosition = transform.localPosition;
			var
			_0 = (lPosition.x = x);
			transform.localPosition = lPosition;
		}
	}
}
