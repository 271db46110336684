/*
 * Registers builders for the Start, GameScene and Lose scenes. Each builder fills its scene just
 * by constructing GameObjects, which join Engine.Objects as they are made, after LoadScene has
 * cleared the old ones. A builder makes its objects through Child, Button, Block and Item, adds
 * scripts and then sets their fields; that works because the engine sends Start only on the next
 * Step. Creation order matters: each frame the engine walks objects in the order they were made,
 * and each object's scripts in the order they were added.
 */
using UnityEngine;

/// <summary>
/// Builds the game's three scenes from its own scripts, in place of Unity's scene files. Sprites and
/// clips are blank named placeholders.
/// </summary>
public static class Scenes
{

	/*
	----------------------------------------------------------------------------
	-                             PUBLIC METHODS                               -
	----------------------------------------------------------------------------
	*/

	public static void Register()
	{
		// LoadScene looks builders up by these exact names, as Application.LoadLevel requests
		// must; registering a name again replaces its builder.
		Engine.RegisterScene("Start", BuildStart);
		Engine.RegisterScene("GameScene", BuildGameScene);
		Engine.RegisterScene("Lose", BuildLose);
	}

	/*
	----------------------------------------------------------------------------
	-                                 SCENES                                   -
	----------------------------------------------------------------------------
	*/

	/// <summary>
	/// The title: the buttons and the credits panel start hidden.
	/// </summary>
	private static void BuildStart()
	{
		// While Buttons is inactive, StartButton and CreditsButton under it are inactive in the
		// hierarchy too, so Find misses them, mouse commands on them are refused and Program
		// reports the buttons hidden.
		GameObject buttons = new GameObject("Buttons");
		buttons.SetActive(false);
		new GameObject("StartControl").AddComponent<StartControl>().Buttons = buttons;

		// Credits has no parent, so only its own flag hides it, and Find gives null for it while
		// it is off.
		GameObject credits = new GameObject("Credits");
		credits.AddComponent<SpriteRenderer>().sprite = new Sprite("credits_panel");
		credits.SetActive(false);

		GameObject startObject = Button("StartButton", "start", buttons);
		StartButton start = startObject.AddComponent<StartButton>();
		start.button_normal = startObject.GetComponent<SpriteRenderer>().sprite;
		start.button_hover = new Sprite("start_hover");
		start.sound = Clip("click");

		GameObject creditsObject = Button("CreditsButton", "credits", buttons);
		CreditsButton creditsButton = creditsObject.AddComponent<CreditsButton>();
		creditsButton.button_normal = creditsObject.GetComponent<SpriteRenderer>().sprite;
		creditsButton.button_hover = new Sprite("credits_hover");
		creditsButton.sound = Clip("click");
		creditsButton.credits = credits;
	}

	/// <summary>
	/// An 80 by 80 room. The dog starts in the middle on the floor; the pillow lies west, the water
	/// bowl south, the folded paper north and a box north-east, each out of the dog's reach.
	/// </summary>
	private static void BuildGameScene()
	{
		// The floor, centred at y -0.5 and 1 high, has its top at y 0. The walls, 1 thick at
		// ±40.5, have inner faces at ±40 and rise from 0 to 10. The box spans 12 to 18 on x and z
		// and 0 to 3 in height.
		GameObject floor = Block("Floor", new Vector3(0f, -0.5f, 0f), new Vector3(80f, 1f, 80f));
		GameObject wallEast = Block("WallEast", new Vector3(40.5f, 5f, 0f), new Vector3(1f, 10f, 80f));
		GameObject wallWest = Block("WallWest", new Vector3(-40.5f, 5f, 0f), new Vector3(1f, 10f, 80f));
		GameObject wallNorth = Block("WallNorth", new Vector3(0f, 5f, 40.5f), new Vector3(80f, 10f, 1f));
		GameObject wallSouth = Block("WallSouth", new Vector3(0f, 5f, -40.5f), new Vector3(80f, 10f, 1f));
		GameObject box = Block("Box", new Vector3(15f, 1.5f, 15f), new Vector3(6f, 3f, 6f));

		// The folded paper is both an item and a collider. Its cooldown outlasts two bounces, so the
		// chain can reach its third step.
		GameObject foldedPaper = Item("FoldedPaper", new Vector3(0f, 0.25f, 15f), ItemStateControl.InteractionType.Jumped, ItemStateControl.ProduceParticles.Paper);
		foldedPaper.GetComponent<ItemStateControl>().CooldownTime = 4;
		ColliderControl paperCollider = foldedPaper.AddComponent<ColliderControl>();
		// Centred at y 0.25 and 0.5 high, this box spans y 0 to 0.5, x -2 to 2 and z 13 to 17,
		// lying flat on the floor.
		paperCollider.ColliderSize = new Vector3(4f, 0.5f, 4f);

		GameObject paper = Item("Paper", new Vector3(-15f, 0.5f, -15f), ItemStateControl.InteractionType.Broken, ItemStateControl.ProduceParticles.Paper);
		GameObject pillow = Item("Pillow", new Vector3(-15f, 0.5f, 0f), ItemStateControl.InteractionType.Broken, ItemStateControl.ProduceParticles.Pillow);
		GameObject sandal = Item("Sandal", new Vector3(15f, 0.5f, -15f), ItemStateControl.InteractionType.Broken, ItemStateControl.ProduceParticles.Sandal);
		GameObject waterBowl = Item("WaterBowl", new Vector3(0f, 0.5f, -15f), ItemStateControl.InteractionType.Drinked, ItemStateControl.ProduceParticles.Water);

		GameObject dog = new GameObject("Dog");
		dog.transform.position = new Vector3(0f, 0.05f, 0f);
		GameObject dogMesh = Child("DogMesh", dog);
		// Program reads movement.DogMesh.animation.playingClip, so without this component the
		// getter gives null and building the status line throws.
		dogMesh.AddComponent<Animation>();

		DogMovementControl movement = dog.AddComponent<DogMovementControl>();
		movement.DogMesh = dogMesh;
		movement.PaperParticles = Child("PaperParticles", dog);
		movement.PillowParticles = Child("PillowParticles", dog);
		movement.SandalParticles = Child("SandalParticles", dog);
		movement.WaterParticles = Child("WaterParticles", dog);
		movement.ColliderSize = new Vector3(2f, 2f, 2f);
		movement.ColliderOffset = new Vector3(0f, 1f, 0f);
		movement.JumpSound = Clip("jump");
		movement.BiteSound = Clip("bite");
		movement.RandomSound = Clip("bark");

		AnimationControl animationControl = dog.AddComponent<AnimationControl>();
		animationControl.AnimationContainer = dogMesh;
		animationControl.BiteAnimation = "bite";
		animationControl.JumpAnimation = "jump";
		animationControl.LandAnimation = "land";
		animationControl.BounceUpAnimation = "bounce_up";
		animationControl.BounceDownAnimation = "bounce_down";
		animationControl.DrinkAnimation = "drink";
		animationControl.RunAnimation = "run";
		animationControl.RestlessAnimation = "restless";
		animationControl.IdleAnimation = "idle";

		GameObject gauge = new GameObject("GaugeBar");
		GaugeBar gaugeBar = gauge.AddComponent<GaugeBar>();
		gaugeBar.Bar = Child("Bar", gauge);
		// The renderer getter returns the first Renderer of any subclass, so the bar's _Cutoff
		// material value and its colour sit on this one SpriteRenderer.
		gaugeBar.Bar.AddComponent<SpriteRenderer>();
		gaugeBar.DogFace = Child("DogFace", gauge);
		gaugeBar.DogFace.AddComponent<SpriteRenderer>();
		gaugeBar.DogFacesTexture = new Sprite[] { new Sprite("face0"), new Sprite("face1"), new Sprite("face2"), new Sprite("face3"), new Sprite("face4") };
		gaugeBar.DieDogFace = new Sprite("face_die");
		// Program labels the bar by exact comparison with these two colours and Color.red, so all
		// three must stay distinct.
		gaugeBar.BaseColor = new Color(1f, 0.8f, 0f, 1f);
		gaugeBar.CrazyColor = new Color(0.6f, 0f, 0.8f, 1f);

		GameObject cameraRig = new GameObject("CameraRig");
		// The rig starts 20 above and 25 south of the dog's start; Child puts Camera at the rig's
		// position with no offset.
		cameraRig.transform.position = new Vector3(0f, 20f, -25f);
		cameraRig.AddComponent<FollowCharacter>().MainCharacter = dog;
		GameObject camera = Child("Camera", cameraRig);
		// Program reads this AudioSource's pitch, which starts at 1, for the status line.
		camera.AddComponent<AudioSource>();
		SoundController soundController = camera.AddComponent<SoundController>();
		soundController.Music = Clip("music", 60f);
		soundController.AudioList = new AudioClip[] { Clip("click"), Clip("growl") };
		camera.AddComponent<CameraMovement>();

		// Added last to the dog, after the camera it points at exists, DogStateControl runs after
		// DogMovementControl and AnimationControl in each frame's Start and Update passes.
		DogStateControl dogState = dog.AddComponent<DogStateControl>();
		dogState.GaugeBarContainer = gauge;
		dogState.CameraSoundContainer = camera;

		// GameControl is built last, so MainGameState runs after every other script of the scene;
		// the items, made before the dog, run first.
		MainGameState game = new GameObject("GameControl").AddComponent<MainGameState>();
		game.MainCharacterObject = dog;
		game.InteractiveObjectList = new GameObject[] { foldedPaper, paper, pillow, sandal, waterBowl };
		// The six blocks plus the folded paper, the only item given a ColliderControl.
		game.ColliderObjects = new GameObject[] { floor, wallEast, wallWest, wallNorth, wallSouth, box, foldedPaper };
	}

	private static void BuildLose()
	{
		// A null parent gives a top-level object. Program's status for any scene other than Start
		// and GameScene looks up RestartButton, so this name must stay.
		GameObject restartObject = Button("RestartButton", "restart", null);
		LoseRestartButton restart = restartObject.AddComponent<LoseRestartButton>();
		restart.button_normal = restartObject.GetComponent<SpriteRenderer>().sprite;
		restart.button_hover = new Sprite("restart_hover");
		restart.sound = Clip("click");
	}

	/*
	----------------------------------------------------------------------------
	-                             PRIVATE METHODS                              -
	----------------------------------------------------------------------------
	*/

	private static AudioClip Clip(string name, float length = 1f)
	{
		return new AudioClip(name, length);
	}

	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		// The parent setter keeps the world position and the next line sets it to the parent's,
		// leaving a zero offset, so the child moves with its parent.
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position;
		return child;
	}

	/// <summary>
	/// A clickable sprite showing SPRITE_normal, under the parent when there is one.
	/// </summary>
	private static GameObject Button(string name, string sprite, GameObject parent)
	{
		GameObject button = parent ? Child(name, parent) : new GameObject(name);
		button.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite + "_normal");
		// The engine sends mouse messages only to objects with an enabled BoxCollider; without
		// one, mouse commands on the button are refused.
		button.AddComponent<BoxCollider>();
		return button;
	}

	/// <summary>
	/// A static collider box of that size centred on the position.
	/// </summary>
	private static GameObject Block(string name, Vector3 position, Vector3 size)
	{
		GameObject block = new GameObject(name);
		block.transform.position = position;
		block.AddComponent<ColliderControl>().ColliderSize = size;
		return block;
	}

	/// <summary>
	/// An item with one visible mesh, a cooldown long enough for the dog to walk away, and its own
	/// activation sound.
	/// </summary>
	private static GameObject Item(string name, Vector3 position, ItemStateControl.InteractionType type, ItemStateControl.ProduceParticles particles)
	{
		GameObject item = new GameObject(name);
		item.transform.position = position;
		ItemStateControl itemState = item.AddComponent<ItemStateControl>();
		itemState.ObjectType = type;
		itemState.ObjectParticles = particles;
		// BuildGameScene raises this to 4 for the folded paper afterwards.
		itemState.CooldownTime = 3;
		itemState.ActivationSound = Clip(name + "Sound");
		GameObject mesh = Child(name + "Mesh", item);
		// Program counts an item hidden when any EffectInMesh renderer is disabled; this one
		// starts enabled.
		mesh.AddComponent<Renderer>();
		itemState.EffectInMesh = new GameObject[] { mesh };
		return item;
	}
}
