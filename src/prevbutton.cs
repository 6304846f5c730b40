using UnityEngine;

/// <summary>
/// Press-and-hold "previous" control matching the next button: while held it lowers GM.scrollval,
/// never below 0, and stores it in GM.scrolllevel for the current level.
/// </summary>
[System.Serializable]
public class prevbutton : MonoBehaviour
{
	public object localpx;
	public int mouse;
	public int mousetimer;
	
	public virtual void  OnMouseDown()
	{
		mouse = 1;
		mousetimer = 0;
	}
	
	public virtual void  OnMouseExit()
	{
		mouse = 2;
		mousetimer = 0;
	}
	
	public virtual void  OnMouseUp()
	{
		mouse = 2;
		mousetimer = 0;
	}
	
	public virtual void  Start()
	{
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
	}
	
	public virtual void  Update()
	{
		
		if (mouse == 1) {
			if (mousetimer > 0) {
				mousetimer--;
			} else {
				mousetimer = 5;
				if (	GM.scrollval > 0) {
					// On levels 2, 13 and 14 it steps back one, every frame on 14 and every second
					// frame otherwise. Other levels step back 9 every sixth frame and clamp at 0,
					// so 5 becomes 0.
					if (GM.level == 2 || GM.level == 14 || GM.level == 13) {
						if (GM.level == 14) {
							mousetimer = 0;
						} else {
							mousetimer = 1;
						}
						GM.scrollval--;
					} else {
						GM.scrollval -= 9;
						if (	GM.scrollval < 0) {
							GM.scrollval = 0;
						}
					}
				}
				GM.scrolllevel[GM.level] = GM.scrollval;
			}
		}
			
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
		// Shown only when scrolled away from the top on levels other than 0, 4 and 10 with
		// noscroll clear. Levels 2, 13 and 14 instead show it whenever numlines exceeds 15.
		if (GM.level != 0 && GM.level != 4 && GM.level != 10 && GM.noscroll == 0 && GM.scrollval != 0) {
			lPosition = transform.localPosition;
			lPosition.x = (float)localpx;
			transform.localPosition = lPosition;
		}
		if (GM.level == 2 || GM.level == 14 || GM.level == 13) {
			if (GM.numlines > 15) {
				lPosition = transform.localPosition;
				lPosition.x = (float)localpx;
				transform.localPosition = lPosition;
			} else {
				lPosition = transform.localPosition;
				lPosition.x = -1000;
				transform.localPosition = lPosition;
			}
		}
	}
}
