/*
 * Keeps the dog's rage value and picks its animation state each frame. ManageState, called once
 * per frame by MainGameState, drains rage on a fixed interval and reports game over once rage
 * reaches zero. It also ranks the DogMovementControl flags into one DogStates value and hands it
 * to AnimationControl. AddRage raises rage from outside, and DoGaugeBarUpdate sends every change
 * to the GaugeBar and the SoundController.
 */
using UnityEngine;

public class DogStateControl : MonoBehaviour {
	
	/*
	------------------------------------------------------------------------------
	-                        CLASSES AND ENUMERATORS                             -
	------------------------------------------------------------------------------
	*/
	public enum DogStates{
		
		Idle,
		
		Run,
		
		Drink,
		
		Jump,
		
		Bounce,
		
		Bite
		
	}
	
	/*
	------------------------------------------------------------------------------
	-                               PUBLIC VARIABLES                             -
	------------------------------------------------------------------------------
	*/
	
	public float ReduceRageEverySeconds = 1f;
	public int RageReduction = 1;
	
	public DogStateControl.DogStates CurrentState;
	
	public GameObject GaugeBarContainer;
	public GameObject CameraSoundContainer;
	
	/*
	------------------------------------------------------------------------------
	-                              PRIVATE VARIABLES                             -
	------------------------------------------------------------------------------
	*/
	
	private float _rageTimeCounter = 0f;
	
	/// <summary>
	/// Starts at 30. AddRage caps it at 100, and ManageState ends the game when it drains to 0 or
	/// below.
	/// </summary>
	private int _rageValue = 30;
	
	private GaugeBar _theGaugeBar;
	private SoundController _theSoundControl;
	
	private DogMovementControl _theDogMovement;
	private AnimationControl _theAnimationController;
	
	/*
	----------------------------------------------------------------------------
	-                             PUBLIC METHODS                               -
	----------------------------------------------------------------------------
	*/
	
	public bool ManageState(){
		
		bool gameOver = false;
		
		_rageTimeCounter += Time.deltaTime;
		
		// Subtracting the interval instead of zeroing the counter keeps the remainder. Only one
		// tick happens per frame, so a 2.5 s frame with a 1 s interval leaves 1.5 and ticks again
		// on the next frame.
		if(_rageTimeCounter > ReduceRageEverySeconds){
			
			_rageTimeCounter -= ReduceRageEverySeconds;
			
			_rageValue -= RageReduction;
			
			if(_rageValue <= 0){
				
				gameOver = true;
				
			}
			
			DoGaugeBarUpdate();
			
		}
		
		// The priority is bite, bounce, jump, drink, run, then idle, so a bite shows even while
		// the dog is in the air.
		if(_theDogMovement.IsDogBiting()){
			
			CurrentState = DogStates.Bite;
			
		}
		
		else if(_theDogMovement.IsDogBouncing()){
			
			CurrentState = DogStates.Bounce;
			
		}
		
		else if(_theDogMovement.IsDogJumping()){
			
			CurrentState = DogStates.Jump;
			
		}
		
		else if(_theDogMovement.IsDogDrinking()){
			
			CurrentState = DogStates.Drink;
			
		}
		
		else if(_theDogMovement.IsDogMoving()){
			
			CurrentState = DogStates.Run;
			
		}
		
		else{
			
			CurrentState = DogStates.Idle;
			
		}
		
		_theAnimationController.SetDogState(CurrentState);
		_theAnimationController.ManageAnimation();
		
		return gameOver;
		
	}
	
	/// <summary>
	/// A zero value changes nothing and skips the gauge and music update. Larger totals clip at
	/// 100, so 95 plus 10 gives 100.
	/// </summary>
	public void AddRage(int newValue){
		
		Debug.Log("Added Value is: " + newValue);
		
		if(newValue != 0){
			
			_rageValue += newValue;
			
			if(_rageValue > 100){
				
				_rageValue = 100;
				
			}
			
			DoGaugeBarUpdate();	
			
		}
		
	}
	
	private void DoGaugeBarUpdate(){
		
		_theGaugeBar.UpdateGaugeBar(_rageValue);
		_theSoundControl.MusicPitch(_rageValue);
		
	}
	
	/*
	----------------------------------------------------------------------------
	-                             MONOBEHAVIOR METHODS                         -
	----------------------------------------------------------------------------
	*/
	
	void Start () {
	
		CurrentState = DogStates.Idle;
		
		_theGaugeBar = GaugeBarContainer.GetComponent<GaugeBar>();
		_theDogMovement = gameObject.GetComponent<DogMovementControl>();
		_theSoundControl = CameraSoundContainer.GetComponent<SoundController>();
		_theAnimationController = gameObject.GetComponent<AnimationControl>();

		
		// Pushes the starting rage of 30 to the gauge and music before any tick.
		DoGaugeBarUpdate();
		
	}
	
	
}
