/*
 * Shows GM.topmessage away from level 0, with font size following screen height, for example 22 at
 * 800 pixels.
 */
using UnityEngine;

public class info : MonoBehaviour {
	void Start () 
	{
		guiText.text = "";
	}
	
	void Update () {
	

		guiText.fontSize = Mathf.RoundToInt(11*Screen.height/400F);
			
			if (GM.level!=0)
			{
				guiText.text = GM.topmessage;
			}
			
	}
}
