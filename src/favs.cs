/*
 * Adds the selected wine to favourites on level 2, and on level 0 sets GM.loadval to 12 and
 * GM.topmessagetype to 11.
 */
using UnityEngine;

public class favs : MonoBehaviour
{
	
	
	
	public int show;
	public int i;
	public object localpx;
	
	void OnMouseDown()
	{
		if (GM.level == 0)
		{
			GM.loadval=12;
			GM.topmessagetype = 11;
		}
		
		if (GM.level == 2 && GM.numfavs < 100)
		{
			
				// The new favourite takes slot numfavs-1 in both PlayerPrefs and GM.favs, stored
				// as selectionfinal+1, with the count capped at 100.
				GM.numfavs=GM.numfavs+1;
				
				PlayerPrefs.SetInt("favs"+(GM.numfavs-1),list.selectionfinal+1);
				PlayerPrefs.SetInt("numfavs",GM.numfavs);
				
				GM.favs[GM.numfavs-1] = list.selectionfinal+1;
		}
	}
	
	void Start () {
		
		localpx = transform.localPosition.x ;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		
		show = 1;
		
	}
	
	void Update () {
		
		show=0;
		if (GM.level == 0)
		{
			show=1;
		}
		
		if (GM.level == 2)
		{
			
			show=1;

			// Hidden on level 2 once the wine is already a favourite, so it cannot be added twice
			// from here.
			for (i=0;i!=100;i++)
			{
				if (object.Equals(GM.favs[i], list.selectionfinal+1))
				{
					show = 0;
				}
			}
			
		}
		
		if (show == 1)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}else
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		}
		
	}
}
