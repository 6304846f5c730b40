/*
 * Holds the app's shared state in static fields that the other scripts read and write every frame,
 * chiefly the current level, scroll values, messages and the favourites. Start resets the message
 * and scroll state and then loads the favourites. Favourites live in PlayerPrefs keys "favs0" to
 * "favs99" plus a count under "numfavs", and they are mirrored in the favs array. Pressing Escape
 * or Home quits the application.
 */
using UnityEngine;

public class GM : MonoBehaviour
{
	
	public static float screenwidth;
	public static float screenheight;
	
	public int i = 0;
	static public int loadval; 
	static public int level; 
	static public int style; 
	static public int oldlevel; 
	static public int scrollval;
	static public int scrollvalnew;
	static public int noscroll; 
	static public int donescroll; 
	static public int numlines; 
	/// <summary>
	/// Saved scroll position per level, indexed by GM.level, so level numbers must stay below 25.
	/// </summary>
	static public int[] scrolllevel = new int[25];
	static public string[] test;
	static public int maxwines; 
	static public int numfavs;
	static public UnityScript.Lang.Array favs = new UnityScript.Lang.Array();
	
	
	static public string message;
	static public string tests;
	static public string topmessage;
	static public int topmessagetype;
	static public bool GuiOn;
	

	void Start () {
		screenwidth = Screen.width;
		screenheight = Screen.height;
		
		loadval=0;
		message = "";
		topmessage = "";
		style = -1;
		scrollval = 0;
		noscroll = 0;
		donescroll = 0;
		numlines = 0;
		
		
		LoadFavs();
	}
	
	public void ClearFavs()
	{
		for (i=0;i!=100;i++)
		{
			
			PlayerPrefs.SetInt("favs"+i,0);
			favs[i] = 0;
		}
		
		numfavs = 0;
		PlayerPrefs.SetInt("numfavs",0);
	}
	
	public void LoadFavs()
	{
		for (i=0;i!=100;i++)
		{
			favs[i] = PlayerPrefs.GetInt("favs"+i);
		}
		
		numfavs = PlayerPrefs.GetInt("numfavs");
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{		
			System.GC.Collect();
			Application.Quit();
		}
	}
	
}
