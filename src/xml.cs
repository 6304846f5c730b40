using UnityEngine;

/// <summary>
/// Empty Start and Update, so attaching it adds no behaviour.
/// </summary>
[System.Serializable]
public class xml : MonoBehaviour
{
	public virtual void  Start()
	{
		
	}
	
	public virtual void  Update()
	{
	}
}
