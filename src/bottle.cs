/*
 * While bottle.show is 2, Update starts a coroutine each frame that downloads
 * json.bottle_image_url and shows it as a sprite; the static shown flag lets only the first run
 * fetch. A download error, or a texture 8 pixels wide or less, sets bottle.type to 1, which
 * bottle2 reads to show its own bottle frame instead. Any other show value hides the object.
 */
using UnityEngine;
using System.Collections;

public class bottle : MonoBehaviour
{
	
	public float localpx;
	public float localpy;
	static public int show;
	static public int type;
	static public int shown;

	void Start()
	{
		localpx = transform.localPosition.x ;
		localpy = transform.localPosition.y ;
		show=0;
	}
		
	IEnumerator showbottle ()
	{

		string url = json.bottle_image_url;
		WWW imageURLWWW = new WWW(url);
		
		Vector3 scale = new Vector3(0.6F, 0.6F, 1F);
		Vector3 scale2 = new Vector3(1.1F, 1.1F, 1F);
		
		if (json.bottle_type==2)
		{
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
			
		}else
		{

		if (shown == 0)
		{
			type=0;
			shown = 1;
			yield return imageURLWWW;
			// The texture is read once; each read of WWW.texture makes a new one.
			Texture2D texture = imageURLWWW.texture;
		
			if (imageURLWWW.error == null && texture.width > 8)
			{
				
				transform.localPosition = new Vector3(localpx, transform.localPosition.y, transform.localPosition.z);
			
			if (texture != null)
			{
				Sprite sprite = Sprite.Create(texture, new Rect(0,0, texture.width, texture.height), new Vector2(0,0));
				if (json.bottle_type==0)
				{
					print ("height ");
					// Bottle type 0 is drawn at 0.6 scale, and the other types at 1.1 scale
					// shifted 0.8 units left.
					transform.localScale = scale;
				}
				else
				{
					
					transform.localScale = scale2;
					transform.Translate(-0.8F, 0, 0);
				}
				
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = sprite;
			}
			
			}else
			{
				type=1;
			}
			}
		}
		
	}
	
	void Update ()
	{
		if (show == 2)
		StartCoroutine(showbottle());
		else
		{

			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
			
		}
		
	}
}
