/*
 * Jumps the list back to the top when clicked and stores that zero scroll for the current level.
 */
using UnityEngine;

public class backtotop : MonoBehaviour
{
	public object localpx;
	
	void OnMouseDown()
	{
		
		GM.scrollval = 0;
		GM.scrolllevel[GM.level]=GM.scrollval;

	}
	
	void Start () {
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update () {
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		// Shown on levels other than 0, 4 and 10 once the list has scrolled and scrolling is
		// allowed.
		if (GM.level!=0 && GM.level!=4 && GM.level!=10 && GM.noscroll==0 &&  GM.scrollval != 0)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}
		
		// On levels 2, 13 and 14 this later rule overrides the first one, requiring more than 15
		// lines as well as a nonzero scroll.
		if (GM.level==2 || GM.level==14|| GM.level==13)
		if (GM.numlines > 15 && GM.scrollval != 0)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}else
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		}
			
	}
}
