/*
 * On level 2, once bottle.show is at least 1, shows a button that logs a product link and opens it
 * in the browser, with list.id inserted in three places.
 */
using UnityEngine;

public class buy : MonoBehaviour
{
	
	
	public object localpx;
	public string testline;
	
	void Start()
	{
		localpx = transform.localPosition.x;
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
		
	}
	
	
	void OnMouseDown()
	{
		
		testline = "http://click.linksynergy.com/link?id=YOUR_AFFILIATE_ID&offerid=209195."+list.id+"&type=2&murl=http%3A%2F%2Fwww.wine.com%2Fproduct%2Fdisplay.asp%3Fproduct_id%3D"+list.id+"%26s%3Dafflinkshare%26cid%3Dafflinkshare"+list.id;
		
		Debug.Log ("testline: "+testline);
		
		Application.OpenURL(testline);

	}
	
	void Update()
	{
		// On any other level or show value, the button is parked off screen.
		if (GM.level == 2 && bottle.show >= 1)
		{
			transform.localPosition = new Vector3((float)localpx, transform.localPosition.y, transform.localPosition.z);
		}else
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);

		}
	}
	
}
