/*
 * Makes a sprite act as a button: it dims to PressAlpha while pressed, restores full opacity and
 * dispatches EVENT_MOUSE_UP on release, and with onceClick disables its 2D collider after a
 * release.
 */
using UnityEngine;
using System.Collections;

public class GameButton : EventDispatcher {

public bool onceClick=false;
public float PressAlpha = 0.8f;
public bool ButtonWait=false;
public float ButtonWaitTime = 1;

private SpriteRenderer sr;

// Use this for initialization
void Start () {
	sr = GetComponent<SpriteRenderer>();
}

void OnMouseDown() {
	if(sr != null){
		sr.color = new Color(1,1,1,PressAlpha);
	}	
}
void OnMouseUp() {
	if(sr != null){
		sr.color = new Color(1,1,1,1);
	}
	dispatch(Event.EVENT_MOUSE_UP);	
	// The collider comes back when the object is enabled again, or after ButtonWaitTime seconds if
	// ButtonWait is set.
	if(onceClick && gameObject.activeSelf)
	{
		gameObject.collider2D.enabled=false;
		if(ButtonWait){
		StartCoroutine("Enable");
		}
	}
}

void OnEnable(){
	if(onceClick)
	{
		gameObject.collider2D.enabled=true;
	}
}

IEnumerator Enable(){
	yield return new WaitForSeconds(ButtonWaitTime);
	gameObject.collider2D.enabled=true;
}

void OnDestroy(){
	StopCoroutine("Enable");
}
}
