/*
 * Makes this object a restart button that stays hidden and unclickable for 1.8 seconds and then
 * shows itself. Clicking plays an optional sound and loads the Start scene, and hovering swaps
 * between the two sprites.
 */
using UnityEngine;
using System.Collections;

public class LoseRestartButton : MonoBehaviour {
	
	public Sprite button_normal;
	
	public Sprite button_hover;
	
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		
		gameObject.GetComponent<BoxCollider>().enabled = false;
		
		StartCoroutine(ActivateButton());
		
	}
	
	IEnumerator ActivateButton() {
		
		yield return new WaitForSeconds(1.8f);
		
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
		
	}
	
	void OnMouseDown() {
		//plays a sound on click
		if(sound != null){
			AudioSource.PlayClipAtPoint(sound, transform.position);
		}
		Application.LoadLevel("Start");
	}
	
	void OnMouseOver() {
		
		// A missing hover or normal sprite leaves the current sprite in place.
		if (button_hover) {
			
			gameObject.GetComponent<SpriteRenderer>().sprite = button_hover;
			
		}
		
	}
		
	void OnMouseExit() {
		
		if (button_normal) {
			
			gameObject.GetComponent<SpriteRenderer>().sprite = button_normal;
			
		}
		
	}

}
