using System;
using UnityEngine;


[System.Serializable]
public class labels : MonoBehaviour {
	public int load;
	public int type; 
	public object localpx;
	public string stringToEdit = string.Empty;
	public int test;	
	
	/// <summary>
	/// Clicking a menu label chooses the screen to load (GM.loadval) and the top message
	/// (GM.topmessagetype) according to this label's type. Types 8 and 9 change only the message.
	/// </summary>
	public void OnMouseDown (){
		//speech bubble
		testspeech.load=6;
		//start mini
		if(type==0){
			GM.loadval=1;
			GM.topmessagetype=4;
		}
		
		//view glass
		if(type==1){
			GM.loadval=2;
			GM.topmessagetype=1;
		}
		
		//start swirl/sip
		if(type==2){
			GM.loadval=6;
			GM.topmessagetype=3;
		}
		
		//about tutorial
		if(type==3){
			GM.loadval=8;
			GM.topmessagetype=0;
		}
		
		if(type==4){
			GM.loadval=10;
			GM.topmessagetype=5;
		}
		
		//start if comparison done
		if(type==5){
			GM.loadval=15;
			GM.topmessagetype=2;
		}
		
		//start if finished list
		if(type==6){
			GM.loadval=16;
			GM.topmessagetype=7;
		}
		
		if(type==7){
			GM.loadval=19;
			GM.topmessagetype=6;
		}
		
		//go to end screens
		if(type==8)
		{
			GM.topmessagetype=10;
		}	
		
		//go to end screens
		if(type==9)
		{
			GM.topmessagetype=9;
		}
		
		//start training
		if(type==10)
		{
			GM.loadval=12;
			GM.topmessagetype=11;
		}
		
		//start level5
		if(type==11)
		{
			GM.loadval=9;
			GM.topmessagetype=8;
		}


		if(type==2 && test==0){
			test=1;
		}

		
	}
	
	/// <summary>
	/// Stores the placed x and parks the label off screen at -1000 until Update shows it.
	/// </summary>
	public void Start () {
		localpx=transform.localPosition.x;
		Vector3 pos=transform.localPosition;
		pos.x=-1000;
		transform.localPosition=pos;
	}
	 

	public void Update () {
		Vector3 pos=transform.localPosition;
		// Labels are visible only while GM.level is 0.
		if (GM.level==0){
			pos.x=(float)localpx;
		}
		else{
			pos.x=-1000;	
		}
		transform.localPosition=pos;
	}

}
