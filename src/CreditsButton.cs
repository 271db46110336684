/*
 * Each click shows or hides the credits object and plays an optional sound, and the sprite swaps
 * while the pointer hovers.
 */
using UnityEngine;

public class CreditsButton : MonoBehaviour {

	public Sprite button_normal;
	public Sprite button_hover;

	public GameObject credits;

	public AudioClip sound;	 
		
	/// <summary>
	/// Tracks whether credits is shown; it starts false, so the first click shows them.
	/// </summary>
	bool active;

	void OnMouseDown(){	 
		
		
		if(sound)
			AudioSource.PlayClipAtPoint(sound, transform.position, 1);	
		if(active)
		{
			credits.SetActive(false);
			active= false;
		}
		else
		{
			credits.SetActive(true);
			active= true;
		}
		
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
