/*
 * Drives the player dog each frame. It reads WASD and Space, moves the root along single axes,
 * runs a jump and fall state machine, turns the mesh toward the movement direction, and handles
 * bite and drink pauses, particles and sounds. MainGameState hands itself over through
 * SetGameControl and then calls ManageMovementWASD and ManageJump every frame. Every move goes
 * through MakesCollision, which shortens the step so the dog stops just before the first
 * overlapping box in MainGameState's ColliderObjects list. DogStateControl reads the Is* flags and
 * receives rage when the dog lands on a Jumped item.
 */
using UnityEngine;

public class DogMovementControl : MonoBehaviour
{

    /*
    ----------------------------------------------------------------------------
    -                              PUBLIC VARIABLES                            -
    ----------------------------------------------------------------------------
    */

    public GameObject DogMesh;

    public GameObject PaperParticles;
    public GameObject PillowParticles;
    public GameObject SandalParticles;
    public GameObject WaterParticles;

    public Vector3 ColliderSize;
    public Vector3 ColliderOffset;

    public AudioClip JumpSound;
    public AudioClip BiteSound;
    public AudioClip RandomSound;

    /*
     ---------------------------------------------------------------------------
    -                             PRIVATE VARIABLES                            -
    ----------------------------------------------------------------------------
    */

    private Vector3 _frontRotation = new Vector3(0f, 0f, 0f);
    private Vector3 _frontLeftRotation = new Vector3(0f, 315f, 0f);
    private Vector3 _leftRotation = new Vector3(0f, 270f, 0f);
    private Vector3 _backLeftRotation = new Vector3(0f, 225f, 0f);
    private Vector3 _backRotation = new Vector3(0f, 180f, 0f);
    private Vector3 _backRightRotation = new Vector3(0f, 135f, 0f);
    private Vector3 _rightRotation = new Vector3(0f, 90f, 0f);
    private Vector3 _frontRightRotation = new Vector3(0f, 45f, 0f);

    /// <summary>
    /// _isBiting and _isDrinking pause movement for BiteTime seconds. _isJumping stays true from
    /// the start of a jump or fall until landing. _isBouncing is set by the most recent downward
    /// collision.
    /// </summary>
    private bool _isBiting = false;
    private bool _isJumping = false;
    private bool _isBouncing = false;
	private bool _isDrinking = false;
	
	/// <summary>
	/// These hold the seconds since the last random sound and the wait before the next one, which
	/// NewRandomTime picks.
	/// </summary>
	private float _randomSoundCounter = 0f;
	private float _randomWait = 0f;

    public float DogSpeed = 15;
    private float _speedModifier = 1f;

    public float JumpHeight = 10f;
    
    /*
    ------------------------------------------------------------------------------
    -                        CLASSES AND ENUMERATORS                             -
    ------------------------------------------------------------------------------
    */

    public enum JumpStates
    {

        JumpStart,

        JumpUp,

        JumpStop,

        JumpDown,

        JumpEnd

    };

    /// <summary>
    /// Starts at JumpStart, so the first Space press goes straight into the launch branch of
    /// ManageJump.
    /// </summary>
    private JumpStates _jumpState = JumpStates.JumpStart;

    public float JumpSpeed = 20f;
    /// <summary>
    /// This is the signed upward speed of the current jump phase. _startJumpHeight is the y the
    /// jump launched from, so the peak is that value plus JumpHeight.
    /// </summary>
    private float _currentJumpSpeed = 0f;
    private float _startJumpHeight = 0f;

    public float BiteTime = 1f;
    private float _biteCounter = 0f;
	
	private float _drinkCounter = 0f;

    /// <summary>
    /// Counts the time since ActivateParticles last ran. ManageParticles hides the particles once
    /// it passes BiteTime during a bite or drink.
    /// </summary>
    private float _particleCounter = 0f;
	
    /// <summary>
    /// 0 means no key is held, 1 means A (left) or W (forward), and 2 means D (right) or S
    /// (backward).
    /// </summary>
    private int _dogDirectionX = 0;
    private int _dogDirectionY = 0;

    /// <summary>
    /// SetGameControl sets this. MakesCollision reads its ColliderObjects, so it must be set before
    /// the first move.
    /// </summary>
    private MainGameState _theGameControl;

    /*
    ----------------------------------------------------------------------------
    -                             PUBLIC METHODS                               -
    ----------------------------------------------------------------------------
    */

    public void SetGameControl(GameObject newGameControl)
    {

        _theGameControl = newGameControl.GetComponent<MainGameState>();

    }

    public int GetJumpState()
    {

        // Collapses the five states into four codes: 0 for JumpStart, 1 for rising or easing at
        // the peak, 2 for falling, and 3 for landed.
        int returnValue = 0;

        if (_jumpState == JumpStates.JumpUp || _jumpState == JumpStates.JumpStop)
        {

            returnValue = 1;

        }

        else if (_jumpState == JumpStates.JumpDown)
        {

            returnValue = 2;

        }

        else if (_jumpState == JumpStates.JumpEnd)
        {

            returnValue = 3;

        }

        return returnValue;

    }

    public void ForceBite()
    {

        // Starts the BiteTime pause that ManageMovementWASD counts down.
        _isBiting = true;

        if (BiteSound != null)
        {

            AudioSource.PlayClipAtPoint(BiteSound, transform.position);

        }

    }
	
	public void ForceDrink()
	{
		
		_isDrinking = true;
		
	}

    public void ActivateParticles(int theParticles)
    {

        // Turning an already active object off and back on restarts it. Values other than 0 to 3
        // show nothing but still reset the counter.
        if (theParticles == 0)
        {

            if (PaperParticles.activeInHierarchy)
            {

                PaperParticles.SetActive(false);

            }

            PaperParticles.SetActive(true);

        }

        else if (theParticles == 1)
        {

            if (PillowParticles.activeInHierarchy)
            {

                PillowParticles.SetActive(false);

            }

            PillowParticles.SetActive(true);

        }

        else if (theParticles == 2)
        {

            if (SandalParticles.activeInHierarchy)
            {

                SandalParticles.SetActive(false);

            }

            SandalParticles.SetActive(true);

        }

        else if (theParticles == 3)
        {

            if (WaterParticles.activeInHierarchy)
            {

                WaterParticles.SetActive(false);

            }

            WaterParticles.SetActive(true);

        }

        _particleCounter = 0f;

    }
	
    public void ManageMovementWASD()
    {

        // Runs before the early returns below, so particles still time out during a bite or drink.
        ManageParticles();

        // While biting, input, rotation, jump requests and random sounds are all skipped. The
        // pause ends on the first frame the counter exceeds BiteTime, which is about 51 frames
        // with BiteTime 1 and 0.02 s frames.
        if (_isBiting)
        {

            _biteCounter += Time.deltaTime;

            if (_biteCounter > BiteTime)
            {

                _isBiting = false;

                _biteCounter = 0f;

            }

            return;

        }
		
		if (_isDrinking)
        {

            _drinkCounter += Time.deltaTime;

            if (_drinkCounter > BiteTime)
            {

                _isDrinking = false;

                _drinkCounter = 0f;

            }

            return;
        }
		
		_randomSoundCounter += Time.deltaTime;
		
		// When the wait runs out, a new wait is drawn and the counter restarts from zero, so any
		// leftover fraction of a frame is dropped.
		if(_randomSoundCounter > _randomWait){
			
			_randomWait = NewRandomTime();
			_randomSoundCounter = 0f;
			
			
			if(RandomSound != null){
				
				AudioSource.PlayClipAtPoint(RandomSound, transform.position);
				
			}
			
			
		}

        // GetSpeed already scales by Time.deltaTime, so this is a distance for this frame, for
        // example 15 * 1 * 0.02 = 0.3 units.
        float speed = GetSpeed();

        // A wins over D, and W wins over S, when both keys of a pair are held. The x and z moves
        // run separately, and each is clipped on its own.
        if (Input.GetKey(KeyCode.A))
        {

            _dogDirectionX = 1;

            MoveLeft(speed);

        }

        else if (Input.GetKey(KeyCode.D))
        {

            _dogDirectionX = 2;

            MoveRight(speed);

        }

        else
        {

            _dogDirectionX = 0;

        }

        if (Input.GetKey(KeyCode.W))
        {

            _dogDirectionY = 1;

            MoveForward(speed);

        }

        else if (Input.GetKey(KeyCode.S))
        {

            _dogDirectionY = 2;

            MoveBackward(speed);

        }

        else
        {

            _dogDirectionY = 0;

        }

        // This only raises the request; ManageJump, called after this method, starts the launch.
        // Holding Space during a jump changes nothing because the flag is already set.
        if (Input.GetKey(KeyCode.Space))
        {

            _isJumping = true;

        }

        // Runs even when both directions are zero; RotateToDirection then keeps the current
        // heading.
        RotateToDirection();

    }

    public void ManageJump()
    {

        // When not jumping, a fall begins from rest in JumpDown if the ground probe finds room
        // below; otherwise there is nothing to do this frame.
        if (!_isJumping)
        {

            // CanFall goes through MakesCollision, so standing on a Jumped item can set _isJumping
            // and JumpStart from inside this probe. The bounce then starts on the next frame.
            if (!CanFall())
            {

                return;

            }

            else
            {

                _isJumping = true;
                _currentJumpSpeed = 0f;
                _jumpState = JumpStates.JumpDown;

            }
        }

        else
        {

            // A new jump request after landing restarts the cycle at JumpStart.
            if (_jumpState == JumpStates.JumpEnd)
            {

                _jumpState = JumpStates.JumpStart;

            }

        }

        // The launch frame only records the start height and speed; movement begins on the next
        // frame.
        if (_jumpState == JumpStates.JumpStart)
        {

            if (JumpSound != null)
            {

                AudioSource.PlayClipAtPoint(JumpSound, transform.position);

            }

            _currentJumpSpeed = JumpSpeed;
            _startJumpHeight = transform.position.y;
            _jumpState = JumpStates.JumpUp;


        }

        else if (_jumpState == JumpStates.JumpUp || _jumpState == JumpStates.JumpStop)
        {

            if (_jumpState == JumpStates.JumpUp)
            {

                // Rises straight toward the start height plus JumpHeight at JumpSpeed. MoveTowards
                // never overshoots, so reaching the target exactly switches the state to JumpStop.
                Vector3 jumpTarget = transform.position;
                jumpTarget.y = _startJumpHeight + JumpHeight;

                Vector3 newPosition = Vector3.MoveTowards(transform.position, jumpTarget, _currentJumpSpeed * Time.deltaTime);

                if (newPosition == jumpTarget)
                {

                    _jumpState = JumpStates.JumpStop;

                }

                transform.position = newPosition;

            }

            if (_jumpState == JumpStates.JumpStop)
            {

                // JumpStop keeps rising while slowing at five times JumpSpeed per second. With
                // JumpSpeed 20, the speed drops from 20 to 0 in 0.2 s, adding about 2 more units
                // of height before the fall.
                float JumpAcceleration = JumpSpeed * 5f;

                _currentJumpSpeed -= (Time.deltaTime * JumpAcceleration);

                if (_currentJumpSpeed <= 0)
                {

                    _currentJumpSpeed = 0;
                    _jumpState = JumpStates.JumpDown;

                }

                transform.Translate(Vector3.up * _currentJumpSpeed * Time.deltaTime);

            }


        }

        else if (_jumpState == JumpStates.JumpDown)
        {

            // The fall accelerates at 60 units per second squared and is capped at JumpSpeed; with
            // JumpSpeed 20 it reaches the cap after about a third of a second.
            float JumpAcceleration = 60f;

            _currentJumpSpeed += (Time.deltaTime * JumpAcceleration);

            if (_currentJumpSpeed > JumpSpeed)
            {

                _currentJumpSpeed = JumpSpeed;

            }

            float oldY = transform.position.y;

            // MoveDown clips the drop at the first collider below, and that clipping is what stops
            // the fall.
            MoveDown(_currentJumpSpeed * Time.deltaTime);

            // Landing is detected as a frame in which y does not fall, meaning the collision step
            // cancelled the fall (float rounding may leave y a hair above where it was).
            if (transform.position.y >= oldY)
            {

                _jumpState = JumpStates.JumpEnd;
                _isJumping = false;


            }

        }

        else if (_jumpState == JumpStates.JumpEnd)
        {

            _isJumping = false;


        }

    }

    public bool IsDogBiting()
    {

        return _isBiting;

    }

    public bool IsDogBouncing()
    {

        return _isBouncing;

    }

    public bool IsDogJumping()
    {

        return _isJumping;

    }
	public bool IsDogDrinking()
    {

        return _isDrinking;

    }

    public bool IsDogMoving()
    {

        bool returnValue = false;

        if (_dogDirectionX != 0 || _dogDirectionY != 0)
        {

            returnValue = true;

        }

        return returnValue;

    }

    /*
    ----------------------------------------------------------------------------
    -                             PRIVATE METHODS                              -
    ----------------------------------------------------------------------------
    */
	
	private float NewRandomTime(){
		
		// Integer Random.Range excludes the upper bound, so the wait is a whole number of seconds
		// from 8 to 19.
		return Random.Range(8, 20);
		
	}

    private float GetSpeed()
    {

        // _speedModifier scales DogSpeed, and the result is a per-frame distance rather than a
        // speed.
        return DogSpeed * _speedModifier * Time.deltaTime;

    }

    /// <summary>
    /// Returns the signed yaw change for this frame at speed degrees per second. It turns toward
    /// endAngle the short way round and trims the step so it does not pass endAngle. Angles are in
    /// the 0 to 360 range that eulerAngles gives.
    /// </summary>
    private float GetRotationStep(float speed, float startAngle, float endAngle)
    {

        float step = speed * Time.deltaTime;

        float newAngle = startAngle;

        // To choose the direction: when both angles sit on the same side of 180, the lower one
        // turns up; across 180, the sign follows whichever way is less than half a turn. For
        // example, from 10 to 315 the upward gap is 305, so the step turns negative and wraps
        // through 0.
        if (startAngle <= 180)
        {

            if (endAngle <= 180)
            {

                if (startAngle > endAngle)
                {

                    step *= -1;

                }

            }

            else
            {

                if (endAngle - startAngle > 180)
                {

                    step *= -1;

                }

            }

        }

        else
        {

            if (endAngle <= 180)
            {

                if (startAngle - endAngle < 180)
                {

                    step *= -1;

                }

            }

            else
            {

                if (startAngle > endAngle)
                {

                    step *= -1;

                }

            }

        }

        newAngle += step;

        // Overshoot trim: if the new angle would pass endAngle, the step is cut to land on it.
        // From 47 toward 45 with a 7.2 step, the new angle would be 39.8, so the step becomes -2.
        // Where the turn crosses 0, newAngle is first moved back into 0 to 360.
        if (step < 0)
        {

            if (startAngle <= 180)
            {

                if (endAngle <= 180)
                {

                    if (newAngle < endAngle)
                    {

                        step += endAngle - newAngle;

                    }

                }

                else
                {

                    if (newAngle <= 0)
                    {

                        newAngle += 360;

                    }

                    if (newAngle < endAngle && newAngle > 180)
                    {

                        step += endAngle - newAngle;

                    }

                }

            }

            else
            {

                if (newAngle < endAngle)
                {

                    step += endAngle - newAngle;

                }

            }

        }

        else if (step > 0)
        {

            if (startAngle <= 180)
            {

                if (newAngle > endAngle)
                {

                    step += endAngle - newAngle;

                }

            }

            else
            {

                if (endAngle <= 180)
                {
                    
                    if (newAngle >= 360)
                    {
                        
                        newAngle -= 360;
                        
                    }

                    if (newAngle > endAngle && newAngle < 180)
                    {

                        step += endAngle - newAngle;

                    }

                }

                else
                {

                    if (newAngle > endAngle)
                    {

                        step += endAngle - newAngle;

                    }

                }

            }

        }

        return step;

    }

    /// <summary>
    /// Returns the signed offset to apply along the one axis that differs between startLocation and
    /// newLocation. With no overlap at newLocation, it returns step unchanged. Otherwise it takes
    /// the first overlapping collider in list order and returns the gap from the dog's current face
    /// to that collider's facing border.
    /// </summary>
    private float MakesCollision(Vector3 startLocation, Vector3 newLocation, float step)
    {

        float newLeftBorder = newLocation.x + ColliderOffset.x - (ColliderSize.x / 2);
        float newRightBorder = newLocation.x + ColliderOffset.x + (ColliderSize.x / 2);
        float newFrontBorder = newLocation.z + ColliderOffset.z + (ColliderSize.z / 2);
        float newBackBorder = newLocation.z + ColliderOffset.z - (ColliderSize.z / 2);
        float newUpBorder = newLocation.y + ColliderOffset.y + (ColliderSize.y / 2);
        float newDownBorder = newLocation.y + ColliderOffset.y - (ColliderSize.y / 2);

        bool onBorder = false;

        float[] newBorders = new float[1];

        GameObject theObject = null;

        for (int i = 0; i < _theGameControl.ColliderObjects.Length; i++)
        {

            // Each ColliderObjects entry needs a ColliderControl, and the break means later
            // overlapping entries are ignored.
            if (_theGameControl.ColliderObjects[i].GetComponent<ColliderControl>().IsWithinBounds(newLeftBorder, newRightBorder, newFrontBorder, newBackBorder, newUpBorder, newDownBorder))
            {

                onBorder = true;

				newBorders = _theGameControl.ColliderObjects[i].GetComponent<ColliderControl>().GetBorders();
                theObject = _theGameControl.ColliderObjects[i];
                
                break;

            }

        }

        if (!onBorder)
        {

            return step;

        }

        float currentLeftBorder = startLocation.x + ColliderOffset.x - (ColliderSize.x / 2);
        float currentRightBorder = startLocation.x + ColliderOffset.x + (ColliderSize.x / 2);
        float currentFrontBorder = startLocation.z + ColliderOffset.z + (ColliderSize.z / 2);
        float currentBackBorder = startLocation.z + ColliderOffset.z - (ColliderSize.z / 2);
        float currentUpBorder = startLocation.y + ColliderOffset.y + (ColliderSize.y / 2);
        float currentDownBorder = startLocation.y + ColliderOffset.y - (ColliderSize.y / 2);

        // The axis and direction come from the first differing coordinate, checked in the order x,
        // z, y. Callers must therefore move along one axis at a time, as the Move methods do.
        if (startLocation.x < newLocation.x)
        {

            // Example: moving right with the dog's right face at 4 and the obstacle's left border
            // at 5 gives a step of 1, which is trimmed below to 0.95.
            step = newBorders[0] - currentRightBorder;

        }

        else if (startLocation.x > newLocation.x)
        {

            step = newBorders[1] - currentLeftBorder;


        }

        else if (startLocation.z > newLocation.z)
        {

            step = newBorders[2] - currentBackBorder;


        }

        else if (startLocation.z < newLocation.z)
        {

            step = newBorders[3] - currentFrontBorder;


        }

        else if (startLocation.y > newLocation.y)
        {

            // When falling, this is the gap down to the obstacle's top border, and it is negative
            // while the dog is above it.
            step = newBorders[4] - currentDownBorder;
            
            // Landing on a Jumped item (the folded paper) adds rage and starts a new jump from
            // JumpStart, which makes the dog bounce.
            if (theObject.GetComponent<ItemStateControl>())
            {

                if(theObject.GetComponent<ItemStateControl>().ObjectType == ItemStateControl.InteractionType.Jumped)
                {

                    gameObject.GetComponent<DogStateControl>().AddRage(theObject.GetComponent<ItemStateControl>().GetRage());
                    
                    _isBouncing = true;
                    _isJumping = true;
                    
                    _jumpState = JumpStates.JumpStart;

                }
                
                else
                {
                    
                    _isBouncing = false;
                    
                }
                
            }
            
            else
            {

                _isBouncing = false;

            }
            
            

        }

        else if (startLocation.y < newLocation.y)
        {

            step = newBorders[5] - currentUpBorder;

        }

        // Pulling the step 0.05 toward zero leaves the dog 0.05 short of the face. From exactly
        // that spot, any push far enough to overlap the same box comes back as 0.
        if (step < 0)
        {

            step += .05f;

        }

        else if (step > 0)
        {

            step -= .05f;

        }

        return step;


    }

    /// <summary>
    /// Probes one unit straight down. After a landing the dog sits 0.05 above the surface, so the
    /// trimmed gap comes back as 0 and this returns false. A floor 0.5 below gives -0.45 and
    /// returns true.
    /// </summary>
    private bool CanFall()
    {

        float baseStep = 1f;

        Vector3 newLocation = transform.position;

        newLocation.y -= baseStep;

        baseStep = MakesCollision(transform.position, newLocation, baseStep * -1);

        bool returnValue = false;

        if (baseStep < -0.05f)
        {

            returnValue = true;

        }

        return returnValue;

    }

    /// <summary>
    /// Each Move method proposes a one-axis step, lets MakesCollision shorten it, and applies the
    /// signed result. Left, backward and down negate the step first because the result is added to
    /// the position.
    /// </summary>
    private void MoveForward(float step)
    {

        Vector3 newLocation = transform.position;
        newLocation.z += step;

        step = MakesCollision(transform.position, newLocation, step);

        newLocation.z = transform.position.z + step;

        transform.position = newLocation;


    }

    private void MoveLeft(float step)
    {

        Vector3 newLocation = transform.position;
        newLocation.x -= step;

        step = MakesCollision(transform.position, newLocation, step * -1);

        newLocation.x = transform.position.x + step;

        transform.position = newLocation;
    }

    private void MoveRight(float step)
    {

        Vector3 newLocation = transform.position;
        newLocation.x += step;

        step = MakesCollision(transform.position, newLocation, step);

        newLocation.x = transform.position.x + step;

        transform.position = newLocation;
    }

    private void MoveBackward(float step)
    {

        Vector3 newLocation = transform.position;
        newLocation.z -= step;

        step = MakesCollision(transform.position, newLocation, step * -1);

        newLocation.z = transform.position.z + step;

        transform.position = newLocation;
    }

    private void MoveDown(float step)
    {

        Vector3 newLocation = transform.position;
        newLocation.y -= step;

        step = MakesCollision(transform.position, newLocation, step * -1);

        newLocation.y = transform.position.y + step;

        transform.position = newLocation;
    }

    private void RotateToDirection()
    {

        // Starting from the current angles means no key leaves newRotation equal to the current
        // heading, so no turn happens.
        Vector3 newRotation = DogMesh.transform.eulerAngles;


        if (_dogDirectionX == 0)
        {

            if (_dogDirectionY == 1)
            {

                newRotation = _frontRotation;

            }

            else if (_dogDirectionY == 2)
            {

                newRotation = _backRotation;

            }

        }

        else if (_dogDirectionX == 1)
        {

            if (_dogDirectionY == 0)
            {

                newRotation = _leftRotation;

            }

            else if (_dogDirectionY == 1)
            {

                newRotation = _frontLeftRotation;

            }

            else if (_dogDirectionY == 2)
            {

                newRotation = _backLeftRotation;

            }

        }

        else if (_dogDirectionX == 2)
        {

            if (_dogDirectionY == 0)
            {

                newRotation = _rightRotation;

            }

            else if (_dogDirectionY == 1)
            {

                newRotation = _frontRightRotation;

            }

            else if (_dogDirectionY == 2)
            {

                newRotation = _backRightRotation;

            }

        }

        if (DogMesh.transform.eulerAngles != newRotation)
        {

            // Turns at 360 degrees per second, changing only the y angle by the clipped step from
            // GetRotationStep.
            float speed = 360;
            float step = GetRotationStep(speed, DogMesh.transform.eulerAngles.y, newRotation.y);

            DogMesh.transform.Rotate(new Vector3(0f, step, 0f));

        }

    }

    private void ManageParticles()
    {

        // The counter runs only during a bite or drink, so particles shown at other times stay
        // until a later bite or drink pushes the counter past BiteTime.
        if (_isBiting)
        {

            _particleCounter += Time.deltaTime;

            if (_particleCounter > BiteTime)
            {

                HideMostParticles();

            }

        }

		else if (_isDrinking)
        {

            _particleCounter += Time.deltaTime;

            if (_particleCounter > BiteTime)
            {

                HideMostParticles();

            }

        }

    }

    /// <summary>
    /// Deactivates all four particle objects; the activeInHierarchy check only skips those that are
    /// already inactive.
    /// </summary>
    private void HideMostParticles()
    {

        if (PaperParticles.activeInHierarchy)
        {

            PaperParticles.SetActive(false);

        }

        if (PillowParticles.activeInHierarchy)
        {

            PillowParticles.SetActive(false);

        }

        if (SandalParticles.activeInHierarchy)
        {

            SandalParticles.SetActive(false);

        }

        if (WaterParticles.activeInHierarchy)
        {

            WaterParticles.SetActive(false);

        }

    }

    /*
    ----------------------------------------------------------------------------
    -                              MONOBEHAVIOUR METHODS                       -
    ----------------------------------------------------------------------------
    */
    void Start()
    {
		
        HideMostParticles();
		
		_randomWait = NewRandomTime();

    }

    void OnDrawGizmosSelected()
    {

        // Draws the dog's collision box in blue in the editor, using the same offset and size as
        // MakesCollision.
        Gizmos.color = new Color(0f, 0f, 1f, 0.5f);

        Vector3 centerCube = transform.position + ColliderOffset;

        Gizmos.DrawCube(centerCube, ColliderSize);

    }
}
