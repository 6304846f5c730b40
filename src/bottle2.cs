/*
 * Shows one frame of an Animator clip in place of the downloaded bottle whenever bottle.show is 2
 * and bottle.type is 1. Animator speed 0 holds the chosen frame still.
 */
using UnityEngine;

public class bottle2 : MonoBehaviour
{
	
	
	static public int numframes = 6;
	static public float count = 1.0F / numframes;
	static public int[] stylelist = new int[]{0,1,5,2,0,4};
	
	public float localpx;
	public Animator animator;
	static public int type;
	public float numf;
	static public int test;
	
	void Start()
	{
		localpx = transform.localPosition.x ;
		animator = GetComponent("Animator") as Animator;
		animator.speed = 0;
	}
	
	
	void showbottle ()
	{
		
		
		if (bottle.type==1)
		{

			transform.localPosition = new Vector3(localpx, transform.localPosition.y, transform.localPosition.z);
		
			test = type-123;

			// With six frames each step is 1/6, so a stylelist value of 5 starts the clip at about
			// 0.834 of its length.
			numf = 0.001F+(count * stylelist[test]);
			animator.CrossFade(0, 0, 0, numf);
			
			print ("type: "+type);
		}else
		{
			
			transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);

		}

	}
	
	
	void Update ()
	{
		
		transform.localPosition = new Vector3(-1000, transform.localPosition.y, transform.localPosition.z);
			
		if (bottle.show == 2)
		showbottle();
		
	}
	
}
