/*
 * Plays the dog's animation clips on AnimationContainer by crossfading according to the gameplay
 * state that SetDogState stores. ManageAnimation has to be called each frame from outside. It
 * keeps its own animation state so that a clip already playing is never restarted. It holds a bite
 * for more than one second before fading into another clip. Jump, bounce and landing transitions
 * also read DogMovementControl.GetJumpState on the same GameObject, where 1 starts going up, 2
 * starts coming down and 3 ends a landing.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour {

	// Objeto que contiene CrossFade por animaciones
	public GameObject AnimationContainer;

	// Estados de animaciones
	private enum AnimationStates 
	{
		/// <summary>
		/// Animation states are separate from dog states because the Jump and Bounce dog states
		/// each span two clips, up and down.
		/// </summary>
		Bite,
		Jump,
		Land,
		BounceUp,
		BounceDown,
		Drink,
		Run,
		Restless,
		Idle};
	/// <summary>
	/// These names are passed straight to CrossFade, so each must match a clip in
	/// AnimationContainer's Animation component.
	/// </summary>
	public string BiteAnimation;
	public string JumpAnimation;
	public string LandAnimation;
	public string BounceUpAnimation;
	public string BounceDownAnimation;
	public string DrinkAnimation;
	public string RunAnimation;
	public string RestlessAnimation;
	public string IdleAnimation;

	// CrossFade en tiempo de ejecucion
	private GameObject _theAnimationObject;

	// Estados de juego que se reciben
	private DogStateControl.DogStates _currentDogState;

	// Estados de animacion
	private AnimationStates _currentAnimState = AnimationStates.Idle;

	// Tiempo desde la ultima animacion
	private float _animationCounter;

	/// <summary>
	/// Only stores the state; nothing changes on screen until the next ManageAnimation call.
	/// </summary>
	public void SetDogState (DogStateControl.DogStates newDogState)
	{
		_currentDogState = newDogState;
	}

	public void ManageAnimation()
	{
		// Seconds since the last crossfade, reset on every transition; only the bite hold checks
		// it.
		_animationCounter += Time.deltaTime;

		// A bite interrupts any clip at once and uses the longest fade, 0.5 seconds.
		if(_currentDogState == DogStateControl.DogStates.Bite)
		{
			if(_currentAnimState != AnimationStates.Bite)
			{
				AnimationContainer.animation.CrossFade(BiteAnimation, 0.5f);
				_animationCounter = 0;
				_currentAnimState = AnimationStates.Bite;
			}
		}
		else if (_currentDogState == DogStateControl.DogStates.Bounce) 
		{

			if(_currentAnimState == AnimationStates.Bite)
			{
				// The bite holds for more than one second after it started, for example about 61
				// frames at 60 fps, before leaving for bounce.
				if(_animationCounter>1)
				{
					AnimationContainer.animation.CrossFade(BounceUpAnimation, 0.1f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.BounceUp;
				}
			}
			else if(_currentAnimState != AnimationStates.BounceUp)
			{
				if(gameObject.GetComponent<DogMovementControl>().GetJumpState() == 1)
				{
					AnimationContainer.animation.CrossFade(BounceUpAnimation, 0.1f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.BounceUp;
				}
			}

			// This check skips the bite hold, so jump state 2 switches to BounceDown even within
			// the first second of a bite.
			if(gameObject.GetComponent<DogMovementControl>().GetJumpState() == 2)
			{
				if(_currentAnimState != AnimationStates.BounceDown)
				{
					AnimationContainer.animation.CrossFade(BounceDownAnimation, 0.1f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.BounceDown;
				}
			}
		}
		else if (_currentDogState == DogStateControl.DogStates.Jump) 
		{
			if(_currentAnimState == AnimationStates.Bite)
			{
				if(_animationCounter>1)
				{
					AnimationContainer.animation.CrossFade(JumpAnimation, 0.1f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Jump;
				}

			}
			else if(_currentAnimState != AnimationStates.Jump && _currentAnimState != AnimationStates.Land)
			{
				AnimationContainer.animation.CrossFade(JumpAnimation, 0.1f);
				_animationCounter = 0;
				_currentAnimState = AnimationStates.Jump;
			}

			if(gameObject.GetComponent<DogMovementControl>().GetJumpState() == 2)
			{
				if(_currentAnimState != AnimationStates.Land)
				{
					AnimationContainer.animation.CrossFade(LandAnimation, 0.1f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Land;
				}
			}
		}
		else if (_currentDogState == DogStateControl.DogStates.Drink) 
		{
			if(_currentAnimState == AnimationStates.Bite)
			{
				if(_animationCounter > 1)
				{
					AnimationContainer.animation.CrossFade(DrinkAnimation, 0.2f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Drink;
				}
			}
			else if(_currentAnimState != AnimationStates.Drink)
			{
				AnimationContainer.animation.CrossFade(DrinkAnimation, 0.2f);
				_animationCounter = 0;
				_currentAnimState = AnimationStates.Drink;
			}
		}
		else if (_currentDogState == DogStateControl.DogStates.Run) 
		{
			if(_currentAnimState == AnimationStates.Bite)
			{
				if(_animationCounter > 1)
				{
					AnimationContainer.animation.CrossFade(RunAnimation, 0.2f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Run;
				}
			}
			else if(_currentAnimState == AnimationStates.Land)
			{
				// After a landing, Run waits for jump state 3 so the landing clip is not cut
				// short.
				if(gameObject.GetComponent<DogMovementControl>().GetJumpState() == 3)
				{
					AnimationContainer.animation.CrossFade(RunAnimation, 0.2f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Run;
				}
			}
			else if(_currentAnimState != AnimationStates.Run)
			{
				AnimationContainer.animation.CrossFade(RunAnimation, 0.2f);
				_animationCounter = 0;
				_currentAnimState = AnimationStates.Run;
			}
		}
		else if(_currentDogState == DogStateControl.DogStates.Idle)
		{
			if(_currentAnimState == AnimationStates.Bite)
			{
				if(_animationCounter > 1)
				{
					AnimationContainer.animation.CrossFade(IdleAnimation, 0.2f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Idle;
				}
			}
			else if(_currentAnimState == AnimationStates.Land)
			{
				// Idle also waits for jump state 3 after a landing, as Run does.
				if(gameObject.GetComponent<DogMovementControl>().GetJumpState() == 3)
				{
					AnimationContainer.animation.CrossFade(IdleAnimation, 0.2f);
					_animationCounter = 0;
					_currentAnimState = AnimationStates.Idle;
				}
			}
			else if(_currentAnimState != AnimationStates.Idle)
			{
				AnimationContainer.animation.CrossFade(IdleAnimation, 0.2f);
				_animationCounter = 0;
				_currentAnimState = AnimationStates.Idle;
			}
		}
	}

	// Use this for initialization
	void Start () {
		// This matches the Idle value that _currentAnimState starts with, so the first Idle
		// request does not crossfade again.
		AnimationContainer.animation.CrossFade(IdleAnimation, 0.5f);
	}
}
