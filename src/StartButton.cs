/*
 * A click plays an optional sound and loads the game scene through StartControl, and the sprite
 * swaps while the pointer hovers.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {
	public Sprite button_normal;
	public Sprite button_hover;

	public AudioClip sound;	 
		
	void OnMouseDown(){	 
		// Searches the scene on each click; a StartControl must exist there.
		StartControl startControl = FindObjectOfType(typeof(StartControl)) as StartControl;
		startControl.ChangeScene();
		if(sound)
			AudioSource.PlayClipAtPoint(sound, transform.position, 1);	
	}
	
	void OnMouseOver(){
		if(button_hover)			
			gameObject.GetComponent<SpriteRenderer>().sprite= button_hover;
	}
	
	void OnMouseExit(){
		if(button_normal)			
			gameObject.GetComponent<SpriteRenderer>().sprite= button_normal;
	}
}
