/*
 * Shows type 0 objects only on level 0 and every other type only away from level 0. Hidden objects
 * are parked at x -1000, and shown objects return to the x saved in Start.
 */
using UnityEngine;

public class back : MonoBehaviour
{
	public int type;
	public object localpx;
	
	void Start () 
	{
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update () 
	{
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		
		if (GM.level==0)
		{
			if (type==0)
			{
				transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
			}
			// While on level 0, the line count, both scroll values and oldlevel are reset every
			// frame.
			GM.numlines = 0;
			GM.scrollval=0;
			list.scrollval=0;
			GM.oldlevel = 0;
		}else
		{
			if (type!=0)
			{
				transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
			}
		
		}
		
		
	}
}
