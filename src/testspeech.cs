using UnityEngine;
using UnityEngine.Windows.Speech;

/// <summary>
/// Microphone: a tap starts listening; a heard phrase goes to list as a search through tests with
/// load 3, and load 6, set by a menu tap, stops listening.
/// </summary>
[System.Serializable]
public class testspeech : MonoBehaviour
{
	static public int load;
	static public string tests;
	public DictationRecognizer recognizer;
	
	public virtual void  OnMouseDown()
	{
		if (recognizer == null) {
			recognizer = new DictationRecognizer();
			recognizer.DictationResult += heard;
		}
		recognizer.Start();
	}
	
	public virtual void  heard(string text, ConfidenceLevel confidence)
	{
		// Hands the phrase to list, which searches it as typed text.
		tests = text;
		load = 3;
	}
	
	public virtual void  Update()
	{
		if (load == 6) {
			if (recognizer != null) {
				recognizer.Stop();
			}
			load = 0;
		}
	}
}
