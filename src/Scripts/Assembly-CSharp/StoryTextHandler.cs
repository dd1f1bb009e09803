/*
 * Dialogue box: setInfo fills the child labels name and Label, and a click removes the box and
 * raises handler.
 */
using UnityEngine;
using System;

public class StoryTextHandler : MonoBehaviour {
	
	public  string text;
	public  string name;
	public  string photoId;
	
	
	public delegate void EventHandler();
	public event EventHandler handler;
	
	public void setInfo(){
		
		
		gameObject.transform.Find("name").GetComponent<UILabel>().text = this.name;
		gameObject.transform.Find("Label").GetComponent<UILabel>().text = this.text;
		
		
		
		
		
	}
	
	
	void OnClick(){
		
		// Destroy takes effect at the end of the frame, so the handler below still runs.
		Destroy(gameObject);
		this.handler();
		
	}
	
}
