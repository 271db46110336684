/*
 * Shows the rage value on the HUD. UpdateGaugeBar, called by DogStateControl, sets how much of the
 * bar is drawn through the material's _Cutoff value, swaps the dog face sprite by rage band, and
 * colours the bar. At 80 or more, a coroutine flashes the bar between BaseColor and CrazyColor
 * until a lower value clears its flag.
 */
using UnityEngine;
using System.Collections;

public class GaugeBar : MonoBehaviour {
	
	/*
	----------------------------------------------------------------------------
	-                             PUBLIC VARIABLES                             -
	----------------------------------------------------------------------------
	*/
	
	public GameObject Bar;
	public GameObject DogFace;
	public Sprite[] DogFacesTexture;
	public Sprite DieDogFace;
	public Color BaseColor;
	public Color CrazyColor;
	/*
	----------------------------------------------------------------------------
	-                              PRIVATE VARIABLES                             -
	----------------------------------------------------------------------------
	*/
	
	private bool bool_CrazyGaugeBarAnimation;
	
	/*
	----------------------------------------------------------------------------
	-                             MONOBEHAVIOR METHODS                         -
	----------------------------------------------------------------------------
	*/
	private void Start () {
		
		Bar.GetComponent<SpriteRenderer>().color = BaseColor;
		
	}
	
	/*
	----------------------------------------------------------------------------
	-                                PUBLIC METHODS                            -
	----------------------------------------------------------------------------
	*/
	public void UpdateGaugeBar (int rageValue) {
		
		// Example: rage 30 gives 0.701 and rage 100 gives 0.001; the added 0.001 keeps the cutoff
		// above zero at full rage.
		Bar.renderer.material.SetFloat("_Cutoff", (100 - rageValue) / 100f + 0.001f);
		
		// Splits 0 to 100 into equal bands, one per sprite. With 5 sprites, rage 30 gives 1.5,
		// truncated to 1, and rage 100 gives 5, which the clamp below turns into 4.
		int whichFace = (int)(rageValue / 100f * DogFacesTexture.Length);
		
		if (whichFace >= DogFacesTexture.Length) {
			
			whichFace = DogFacesTexture.Length - 1;
			
		}
		
		// Rage of 10 or less shows DieDogFace instead of the band face.
		if (rageValue > 10) {
			
			DogFace.GetComponent<SpriteRenderer>().sprite = DogFacesTexture [whichFace];
			
		}
		
		else {
			
			DogFace.GetComponent<SpriteRenderer>().sprite = DieDogFace;
			
		}
		
		if (rageValue >= 80) {
			
			// The flag stops a second flashing coroutine from starting while one is already
			// running. A loop whose flag was cleared but that has not yet woken is stopped first.
			if (!bool_CrazyGaugeBarAnimation) {
				
				StopCoroutine("CrazyGaugeBarAnimation");
				StartCoroutine("CrazyGaugeBarAnimation");
				
			}
			
		}
		
		else {
			
			bool_CrazyGaugeBarAnimation = false;
			
			if (rageValue < 20) {
				
				Bar.GetComponent<SpriteRenderer>().color = Color.red;
				
			}
			
			else {
				
				Bar.GetComponent<SpriteRenderer>().color = BaseColor;
				
			}
			
		}
		
	}
	
	/*
	----------------------------------------------------------------------------
	-                                COROUTINES                                -
	----------------------------------------------------------------------------
	*/
	
	private IEnumerator CrazyGaugeBarAnimation () {
		
		bool_CrazyGaugeBarAnimation = true;
		
		// Flips the colour every 0.2 s, and any colour other than BaseColor, such as the red for
		// low rage, flips to BaseColor. Once the flag is cleared, the loop exits at its next wake
		// and restores BaseColor.
		while (bool_CrazyGaugeBarAnimation) {
			
			if (Bar.GetComponent<SpriteRenderer>().color == BaseColor) {
				
				Bar.GetComponent<SpriteRenderer>().color = CrazyColor;
				
			}
			
			else {
				
				Bar.GetComponent<SpriteRenderer>().color = BaseColor;
				
				
			}
			
			yield return new WaitForSeconds(.2f);
			
		}
		
		Bar.GetComponent<SpriteRenderer>().color = BaseColor;
		
	}
}
