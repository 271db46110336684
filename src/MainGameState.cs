/*
 * Runs the game loop for the scene. Start caches the dog's movement and state components, gives
 * DogMovementControl this object so it can read ColliderObjects, and hands MainCharacterObject to
 * every interactive item. Update then dispatches on CurrentState: Play drives the dog and items
 * each frame, Pause does no work, and GameOver loads the Lose scene.
 */
using UnityEngine;

public class MainGameState : MonoBehaviour
{

    /*
    ----------------------------------------------------------------------------
    -                             PUBLIC VARIABLE                              -
    ----------------------------------------------------------------------------
    */

    public GameObject MainCharacterObject;
    public GameObject[] InteractiveObjectList;
    public GameObject[] ColliderObjects;

    /*
    -----------------------------------------------------------------------------
    -                             CLASSES AND ENUMERATORS                       -
    -----------------------------------------------------------------------------
    */

    private enum GameStates
    {

        Play,

        Pause,

        GameOver

    }

    /*
    ----------------------------------------------------------------------------
    -                             PRIVATE VARIABLES                            -
    ----------------------------------------------------------------------------
    */

    private DogMovementControl _characterMovement;

    private DogStateControl _characterState;

    /// <summary>
    /// Start does not set this, so it holds its default, Play, which is the enum's first value.
    /// </summary>
    private GameStates CurrentState;

    private bool _isMovementWASD = true;

    private bool _endGame = false;

    /*
    ----------------------------------------------------------------------------
    -                             PRIVATE METHODS                              -
    ----------------------------------------------------------------------------
    */

    private void SetInteractiveObjects()
    {

        // Each entry needs an ItemStateControl component, and the same holds for the per-frame
        // loop in ManageInteractiveObjects.
        for (int i = 0; i < InteractiveObjectList.Length; i++)
        {

            InteractiveObjectList[i].GetComponent<ItemStateControl>().SetMainCharacter(MainCharacterObject);

        }

    }

    private void ManagePlayState()
    {

        // Keyboard movement runs first so that a Space press sets the jump flag before ManageJump
        // reads it this frame. ManageState runs after both, so the animation state reflects this
        // frame's movement.
        if (_isMovementWASD)
        {
            
            _characterMovement.ManageMovementWASD();

        }
        
        _characterMovement.ManageJump();

        _endGame = _characterState.ManageState();

        ManageInteractiveObjects();

        // Game over only switches the state here; the Lose scene loads on the next Update.
        if (_endGame)
        {

            CurrentState = GameStates.GameOver;

        }


    }

    private void ManagePauseState()
    {

    }

    private void ManageGameOverState()
    {

        Application.LoadLevel("Lose");

    }

    private void ManageInteractiveObjects()
    {

        for (int i = 0; i < InteractiveObjectList.Length; i++)
        {

            InteractiveObjectList[i].GetComponent<ItemStateControl>().ManageCheckIfClose();

        }

    }

    /*
    ----------------------------------------------------------------------------
    -                              MONOBEHAVIOR METHODS                        -
    ----------------------------------------------------------------------------
    */

    void Start()
    {


        _characterMovement = MainCharacterObject.GetComponent<DogMovementControl>();

        _characterState = MainCharacterObject.GetComponent<DogStateControl>();
        
        

        // Must run before the first Update, because every dog move reads the collider list through
        // this reference.
        _characterMovement.SetGameControl(this.gameObject);

        SetInteractiveObjects();


    }

    void Update()
    {

        if (CurrentState == GameStates.Play)
        {
            ManagePlayState();

        }

        else if (CurrentState == GameStates.Pause)
        {

            ManagePauseState();

        }

        else if (CurrentState == GameStates.GameOver)
        {

            ManageGameOverState();

        }



    }
}
