using UnityEngine;
using System;

/// <summary>
/// Holds the animation on one frame chosen by GM.topmessagetype on every level except 0, and moves
/// it to x -1000 at level 0.
/// </summary>
[System.Serializable]
public class text_top : MonoBehaviour
{
	[NonSerialized]
	public static int numframes = 12;
	
	/// <summary>
	/// Computed once from numframes when the class initializes, so later changes to numframes do
	/// not update it.
	/// </summary>
	[NonSerialized]
	public static float count = 1f / numframes;
	public Animator animator;
	public float numf;
	public object localpx;
	
	public virtual void  Start()
	{
		// Fetches the object's own animator, then stops its playback.
		animator = (Animator) GetComponent("Animator");
		animator.speed = 0;
		localpx = transform.localPosition.x;
		
		var lPosition = transform.localPosition;
		lPosition.x = -1000;
		transform.localPosition = lPosition;
	}
	
	public virtual void  Update()
	{
		if (GM.level != 0) {
			// Each message type gets one of twelve equal slices of the clip; type 3 gives 0.001 +
			// 3/12 = 0.251.
			numf = 0.001f + count * GM.topmessagetype;
			animator.CrossFade(0, 0, 0, numf);
			var lPosition = transform.localPosition;
			lPosition.x = (float)localpx;
			transform.localPosition = lPosition;
		} else {
			var lPosition = transform.localPosition;
			lPosition.x = -1000;
			transform.localPosition = lPosition;
		}
	}
}
