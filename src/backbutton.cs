/*
 * Steps back one screen when clicked. Levels 5, 7, 9, 11, 16, 18 and 20 drop to the level below,
 * level 2 returns to GM.oldlevel, and any other level reloads the scene. The click also hides the
 * bottle, clears the border selection and restores the saved scroll of the level being entered.
 * The button shows above level 0 while no dialog is open.
 */
using UnityEngine;

public class backbutton : MonoBehaviour
{

	public object localpx;
	public int load;
	public int i;

	void OnMouseDown()
	{
		load=0;
		if (GM.level==5)
		{
			GM.level=4;
			load = 1;
		}
		
		if (GM.level==7)
		{
			GM.level=6;
			load = 1;
		}
		
		if (GM.level==9)
		{
			GM.level=8;
			load = 1;
		}
		
		if (GM.level==11)
		{
			GM.level=10;
			load = 1;
		}
		
		if (GM.level==16)
		{
			GM.level=15;
			load = 1;
		}
		
		if (GM.level==18)
		{
			GM.level=17;
			load = 1;
		}
		
		if (GM.level==20)
		{
			GM.level=19;
			load = 1;
		}	
		
		
		//back to lvl specific
		if (GM.level==2)
		{
			GM.level=GM.oldlevel;
			load = 1;
			
			// Clears all ten picked entries, so the list returned to starts with nothing picked.
			for (i=0;i!=10;i++)
			{
				list.pickedindex[i] = -1;
			}
		}
		
		bottle.show = 0;
		
		GM.noscroll=0;
		GM.donescroll=0;
		border.selection=-1;
		GM.scrollval = GM.scrolllevel[GM.level];
		GM.numlines=0;
		
		if (load==0)
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void Start () {
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update () {
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		if (GM.level>0 && GM.GuiOn==false)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
