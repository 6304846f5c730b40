using UnityEngine;

/// <summary>
/// Press-and-hold "next" control that advances the shared scroll position GM.scrollval. Mouse
/// events set mouse to 1 (held) or 2 (released or left) and zero mousetimer. While mouse is 1,
/// Update takes a step whenever the timer runs out, clamps scrollval to max - 12 and stores it in
/// GM.scrolllevel for the current level.
/// </summary>
[System.Serializable]
public class nextbutton : MonoBehaviour
{
	public object localpx;
	/// <summary>
	/// Only 1 makes Update scroll.
	/// </summary>
	public int mouse;
	/// <summary>
	/// Frames left to wait before the next step while held; 0 makes the step happen on the next
	/// Update.
	/// </summary>
	public int mousetimer;
	public int max;
	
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
		mousetimer = 0;
	}
	
	public virtual void  Update()
	{
		
		// Per-screen item totals override GM.maxwines + 2; level 12 adds 2 to the favourite count.
		max = GM.maxwines + 2;
		if (GM.level == 6) {
			max = 16;
		}
		if (GM.level == 8) {
			max = 22;
		}
		if (GM.level == 12) {
			max = GM.numfavs + 2;
		}
		if (GM.level == 17) {
			max = 13;
		}
		if (GM.level == 15) {
			max = 15;
		}
		if (GM.level == 19) {
			max = 14;
		}
		if (mouse == 1) {
			if (mousetimer > 0) {
				mousetimer--;
			} else {
				mousetimer = 5;
				if (	GM.scrollval < (max - 10)) {
					// Levels 2, 13 and 17 step by one every second frame and level 14 every frame;
					// all other levels wait five frames between steps.
					if (GM.level == 2 || GM.level == 14 || GM.level == 13 || GM.level == 17) {
						if (GM.level == 14) {
							mousetimer = 0;
						} else {
							mousetimer = 1;
						}
						GM.scrollval++;
					} else {
						// With max 22: from 0 it jumps to 9 because 15 is not above 22; from 9 it
						// steps to 10 because 24 is; the clamp then holds it at 22 - 12 = 10.
						if (	GM.scrollval + 15 > max) {
							GM.scrollval++;
						} else {
							GM.scrollval += 9;
						}
					}
				}
				if (	GM.scrollval > max - 12) {
					GM.scrollval = max - 12;
				}
				GM.scrolllevel[GM.level] = GM.scrollval;
			}
		}
			
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
		// Levels 2, 13 and 14 then override this by line count.
		if (GM.level != 0 && GM.level != 4 && GM.level != 10 && GM.level != 22 && GM.noscroll == 0 && GM.donescroll == 0) {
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
