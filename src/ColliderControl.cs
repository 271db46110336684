/*
 * Describes a fixed axis-aligned box obstacle for the dog's hand-made collision checks. Start
 * turns the object's position, ColliderOffset and ColliderSize into six world-space border values.
 * IsWithinBounds tests another box against them, and GetBorders hands them out in a fixed order.
 * The borders are taken once in Start, so they match the position the object had then.
 */
using UnityEngine;

public class ColliderControl : MonoBehaviour {
    
    /*
    ----------------------------------------------------------------------------
    -                              PUBLIC VARIABLES                            -
    ----------------------------------------------------------------------------
    */

    public Vector3 ColliderSize;
    public Vector3 ColliderOffset;

    /*
    ----------------------------------------------------------------------------
    -                             PRIVATE VARIABLES                            -
    ----------------------------------------------------------------------------
    */

    private float _leftBorder;
    private float _rightBorder;
    private float _frontBorder;
    private float _backBorder;
    private float _upBorder;
    private float _downBorder;

    /*
    ----------------------------------------------------------------------------
    -                              PUBLIC METHODS                              -
    ----------------------------------------------------------------------------
    */
    
    public bool IsWithinBounds (float characterLeft, float characterRight, float characterFront, float characterBack, float characterUp, float characterDown) {
		
		// Each axis uses strict comparisons, so boxes whose faces only touch do not count as
		// overlapping; a box whose right edge is 5 against a left border of 5 is outside. All
		// three axes must overlap for a hit.
		bool leftRightOverlap =  false;
		
		if (characterRight > _leftBorder && characterLeft < _rightBorder) {
			
			leftRightOverlap = true;
			
		}
		
		bool frontBackOverlap =  false;
		
		if (characterFront > _backBorder && characterBack < _frontBorder) {
			
			frontBackOverlap = true;
			
		}
        
        bool upDownOverlap = false;

        if (characterUp > _downBorder && characterDown < _upBorder) {

            upDownOverlap = true;

        }
        
        bool withinBounds = false;

        if (leftRightOverlap && upDownOverlap && frontBackOverlap) {

            withinBounds = true;

        }

        return withinBounds;

    }
    
    public float[] GetBorders(){
		
		// The order is left, right, front, back, up, down (x min, x max, z max, z min, y max, y
		// min). DogMovementControl.MakesCollision reads these by index, so the two must stay in
		// sync.
		float[] result = new float[6];
		
		result [0] = _leftBorder;
		result [1] = _rightBorder;
		result [2] = _frontBorder;
		result [3] = _backBorder;
		result [4] = _upBorder;
		result [5] = _downBorder;
		
		return result;
		
	}
    
    /*
    ----------------------------------------------------------------------------
    -                           MONOBEHAVIOUR METHODS                          -
    ----------------------------------------------------------------------------
    */
    
	void Start () {
		
	
		// Example: position x 2, offset x 1 and size x 4 give a left border of 1 and a right
		// border of 5. Front and up are the positive z and y sides.
		_leftBorder = (transform.position.x + ColliderOffset.x) - (ColliderSize.x / 2);
		_rightBorder = (transform.position.x + ColliderOffset.x) + (ColliderSize.x / 2);
		
		_frontBorder = (transform.position.z + ColliderOffset.z) + (ColliderSize.z / 2);
		_backBorder = (transform.position.z + ColliderOffset.z) - (ColliderSize.z / 2);
        
        _upBorder = (transform.position.y + ColliderOffset.y) + (ColliderSize.y / 2);
        _downBorder = (transform.position.y + ColliderOffset.y) - (ColliderSize.y / 2);

    }

    void OnDrawGizmosSelected() {

        Gizmos.color = new Color(0f, 1f, 0f, 0.5f);

        Vector3 centerCube = transform.position + ColliderOffset;

        Gizmos.DrawCube(centerCube, ColliderSize);

    }
}
