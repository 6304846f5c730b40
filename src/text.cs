using UnityEngine;

/// <summary>
/// A tap opens the on-screen keyboard prefilled with "##". When input is done, the text goes to
/// GM.tests and GM.loadval becomes 3.
/// </summary>
[System.Serializable]
public class text : MonoBehaviour
{
	/// <summary>
	/// 0 idle, 1 tapped, 2 keyboard open.
	/// </summary>
	public int test;
	public int load;
	public TouchScreenKeyboard keyboard;
	public string inputText = string.Empty;
	
	public virtual void  OnMouseDown()
	{
		if (test == 0) {
			test = 1;
		}
	}
	
	public virtual void  Start()
	{
		test = 0;
		inputText = "##";
		keyboard = null;
	}
	
	public virtual void  Update()
	{
		if (test == 1) {
			keyboard = TouchScreenKeyboard.Open(inputText);
			test = 2;
		}
		if (test == 2 && keyboard != null) {
			inputText = keyboard.text;
			if (keyboard.done) {
				GM.tests = inputText;
				GM.loadval = 3;
				test = 0;
			}
		}
	}
}
