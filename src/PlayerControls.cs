/*
 * Moves the object vertically while either configured key is held, keeping its horizontal velocity
 * unchanged.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
	public Camera mainCam;
	public KeyCode moveUp;
	public KeyCode moveDown;
	public float speed = 10;
	
	void Start()
	{
		// Start places the object at x 0 and y 0, keeping its z.
		transform.position = new Vector3(0, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, 0, transform.position.z);
	}

	void Update ()
	{
		if (Input.GetKey(moveUp ))
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, speed);
		}else
		if (Input.GetKey(moveDown ))
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, (speed*-1));
		}else 
		{
			// With neither key held, vertical motion stops at once.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, (0));
		}
	}
}
