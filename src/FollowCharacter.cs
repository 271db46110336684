/*
 * Keeps this object at a fixed offset from MainCharacter. Start records the character position
 * minus this object's position, and each Update places the object at the character's position
 * minus that difference, leaving rotation alone.
 */
using UnityEngine;

public class FollowCharacter : MonoBehaviour {
	
	/*
	----------------------------------------------------------------------------
	-                             PUBLIC VARIABLES                             -
	----------------------------------------------------------------------------
	*/
	
	public GameObject MainCharacter;
	
	/*
	----------------------------------------------------------------------------
	-                              PRIVATE VARIABLES                             -
	----------------------------------------------------------------------------
	*/
	
	private Vector3 _definedDistance;
	
	/*
	----------------------------------------------------------------------------
	-                           MONOBEHAVIOUR METHODS                          -
	----------------------------------------------------------------------------
	*/
	void Start () {
		
		
		
		float diffX = MainCharacter.transform.position.x - transform.position.x;
		float diffY = MainCharacter.transform.position.y - transform.position.y;
        float diffZ = MainCharacter.transform.position.z - transform.position.z;
		
		_definedDistance = new Vector3 (diffX, diffY, diffZ);
		
	}
	
	void Update () {
		
		// Example: this object at (0, 10, -10) and the character at the origin give an offset of
		// (0, -10, 10). When the character reaches (5, 0, 0), this object moves to (5, 10, -10).
		float newX = MainCharacter.transform.position.x - _definedDistance.x;
		float newY = MainCharacter.transform.position.y - _definedDistance.y;
        float newZ = MainCharacter.transform.position.z - _definedDistance.z;
		
		transform.position = new Vector3 (newX, newY, newZ);
	
	}
}
