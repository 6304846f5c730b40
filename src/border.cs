/*
 * Selectable frames that share one static selection. A click stores this frame's type in
 * border.selection unless a dialog is open, while a type 0 click on level 10 clears it to -1.
 */
using UnityEngine;

public class border : MonoBehaviour
{
	public int type; 
	static public int selection; 
	public object localpx;
	
	void OnMouseDown()
	{
		
			if (type == 0 && GM.level==10)
			{
				selection = -1;
			}else
			{
				if (GM.GuiOn == false)
				selection = type;
				else
				selection = -1;
			}
	}
	
	void Start () {
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);

		selection = -1;


	}
	
	void Update () {
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		// Visible on levels other than 0 and 2 below 22, with type 10 shown only on level 10.
		if (GM.level!=0 &&GM.level!=2 && GM.level < 22)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}
		
		if (type == 10 && GM.level!=10)
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
