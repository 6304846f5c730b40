/*
 * Deletes favourites after a confirmation dialog. Type 0 buttons appear on level 2 when the
 * selected wine is a favourite, and they record its slot. Other types appear on level 12 and
 * delete all favourites. A click opens the dialog by setting GM.GuiOn, OnGUI draws it and turns
 * Yes into the dodelete or dodeleteall flag, and the next Update applies that flag to GM.favs and
 * PlayerPrefs.
 */
using UnityEngine;

public class delete : MonoBehaviour
{
	
	public int load;
	public int show;
	public int dodelete;
	public int dodeleteall;
	public int i;
	static public int slot;
	public int type;
	public object localpx;
	static public float screenwidth;
	static public float screenheight;
	public int heightoffset;
	public int widthoffset;
	public int screenwoffset;
	public int screenhoffset;
	public int fontsize;
	public int offset;
	public GUIStyle customGuiStyle;
	public GUIStyle customButton;
	
	void OnGUI()
	{
		if (GM.GuiOn==true)
		{
			GUI.depth = 0;
		
			// The scale factor is whole screen heights of 417 pixels, truncated, and at least 1. For
			// example, 834 pixels gives 2, 1000 pixels also gives 2, and 300 pixels gives 1.
			offset = Mathf.Max(1, (int)(screenhoffset/(heightoffset*1.0F)));
		
			// Font sizes grow with that factor, so the base size 13 becomes 26 on an 834 pixel
			// screen.
			customGuiStyle.fontSize = Mathf.RoundToInt( (fontsize*offset));
			customButton.fontSize = Mathf.RoundToInt( (fontsize*offset));
			
			if (GM.level==12)
			{
				GUI.Box (new Rect (Screen.width/2-(100*offset),Screen.height-100*offset,200*offset,100*offset), "Delete all Favorites?", customGuiStyle);
				
			// Either button closes the dialog by clearing GM.GuiOn, but only Yes sets the flag
			// that Update acts on.
			if(GUI.Button(new Rect(Screen.width/2-(30*offset),Screen.height-60*offset,60*offset,20*offset), "Yes", customButton))
				{
						GM.GuiOn = false;
						dodeleteall = 1;
				}	
			if(GUI.Button(new Rect(Screen.width/2-(30*offset),Screen.height-30*offset,60*offset,20*offset), "No", customButton))
				{
						GM.GuiOn = false;
						dodeleteall = 0;
				}
			}
			if (GM.level==2)
			{
				GUI.Box (new Rect (Screen.width/2-(100*offset),Screen.height-100*offset,200*offset,100*offset), "Delete this Favorite?", customGuiStyle);
				
				if(GUI.Button(new Rect(Screen.width/2-(30*offset),Screen.height-60*offset,60*offset,20*offset), "Yes", customButton))
					{
						GM.GuiOn = false;
						dodelete = 1;
					}	
				if(GUI.Button(new Rect(Screen.width/2-(30*offset),Screen.height-30*offset,60*offset,20*offset), "No", customButton))
					{
						GM.GuiOn = false;
						dodelete = 0;
					}
			}
		}
	}
	
	void OnMouseDown()
	{
		// Only levels 12 and 2 open the dialog.
		if (GM.level == 12 || GM.level == 2)
		GM.GuiOn = true;
		
			

	}
	
	void Start () {
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		show = 1;
		
		GM.GuiOn = false;
		dodeleteall = 0;
		dodelete = 0;
		
		screenwoffset = Screen.width;
		screenhoffset = Screen.height;
		
		fontsize = 13;
		heightoffset = 417;
		widthoffset = 865;
		
		
	}
	
	void Update () {
		show = 0;

		if (type == 0)
		{
			if (GM.level == 2)
			{
				for (i=0;i!=100;i++)
				{
					if (list.selectionfinal != -1)
					{
					// Favourites store selectionfinal+1, so 0 marks an empty slot; if the value
					// appears twice, slot ends as the last match.
					if (object.Equals(GM.favs[i], list.selectionfinal+1))
						{
							show = 1;
							slot = i;
						}
					}
				}
			}
		}else
		{
			if (GM.level == 12)
				{
					show = 1;
				}			
		}


		if (show == 1)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}else
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		}
		
		
		
		if (dodelete ==1)
		{
			dodelete = 0;
			// Removing the entry shifts later favourites down one place, so slots 5, 9, 3 with
			// slot 1 removed become 5, 3.
			GM.favs.RemoveAt(slot);

			// Slot 99 is set to 0 so that, after the shift, the rewrite below writes an empty last
			// key.
			GM.favs[99] = 0;
		
			for (i=0;i!=100;i++)
			{
				PlayerPrefs.SetInt("favs"+i,(int)GM.favs[i]);
			}
		
			GM.numfavs = GM.numfavs-1;
			
			PlayerPrefs.SetInt("numfavs",GM.numfavs);
		}
		
		if (dodeleteall ==1)
		{
			dodeleteall = 0;
			for (i=0;i!=100;i++)
			{
				PlayerPrefs.SetInt("favs"+i,0);
				GM.favs[i] = 0;
			}
			
			PlayerPrefs.SetInt("numfavs",0);
			GM.numfavs = 0;
		}


		
	}
}
