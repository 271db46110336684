/*
 * Shows the buttons after TimeShowInterface seconds, then lets either the space key or ChangeScene
 * load GameScene.
 */
using System.Collections;
using UnityEngine;

public class StartControl : MonoBehaviour {

	public GameObject Buttons;

	public float TimeShowInterface = 6;
	
	void Start () 
	{
		StartCoroutine(ShowInterface());
	}
	
	IEnumerator ShowInterface()
	{
		
		yield return new WaitForSeconds(TimeShowInterface);
		print ("Press Space to Start");
		Buttons.SetActive(true);
		
		// Polls once per frame until the scene load replaces this object.
		while (true) 
		{
			if (Input.GetKeyDown ("space")) 
			{
				ChangeScene ();
			}
			yield return null;
		}
	}
	
	
	public void ChangeScene()
	{
		
		Application.LoadLevel("GameScene");
	}
}
