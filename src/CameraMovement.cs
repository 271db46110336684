/*
 * Moves this object up and then back down once as a shake. Start arms it, and each Update advances
 * it through the Up phase and then the Down phase until the elapsed time passes ShakeAnimTime.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {	
	private enum ShakeState{
		Up,
		Down		
	}
	public float ShakeAnimTime = 0.5f;
	
	private float ShakeDistance = 6;
	private float currentAnimTime;
	
	private bool isShaking;
	
	private ShakeState state;
	
	// Use this for initialization
	void Start () {
		isShaking = true;
		state = ShakeState.Up;
	}
	
	void Update () {
		CheckForShake();
	}
	
	public void Shake()
	{
		Debug.Log("Shake!!");
	}
	
	public void CheckForShake()
	{
		if(isShaking)
		{
			if(state == ShakeState.Up)
			{
				if(currentAnimTime < ShakeAnimTime/2)
				{
					// The speed is ShakeDistance over half the animation time, so the rise covers
					// about ShakeDistance. With 0.5 s and 6 units, that is 24 units per second for
					// 0.25 s.
					this.transform.Translate(Vector3.up*ShakeDistance*(1/(ShakeAnimTime/2))*Time.deltaTime);
				}
				else{
					state = ShakeState.Down;
				}
			}
			if(state == ShakeState.Down)
			{
				if(currentAnimTime < ShakeAnimTime)
				{
					this.transform.Translate(Vector3.down*ShakeDistance*(1/(ShakeAnimTime/2))*Time.deltaTime);
					
				}
				else{
					state = ShakeState.Up;
					isShaking = false;
				}
			}
			
			currentAnimTime += Time.deltaTime;
		}
	}
	}
