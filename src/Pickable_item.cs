using UnityEngine;
using System;
using System.Collections.Generic;

public class Pickable_item : MonoBehaviour
{

	List<string> pList = new List<string>();//picked items list
	GameObject itemInUse;//item that you use
	string mouseStatus = string.Empty;// mouseclick state
	GameObject itemPosition;//the position of the item clicked
	public GameObject verbSentence;//shows the verb clicked
	public GameObject alanSpeakSentence;//shows the alan speak
	public GameObject alanSpeakSentenceS1;//shows the alan speak SHADOW
	public GameObject alanSpeakSentenceS2;//shows the alan speak SHADOW
	public GameObject alanSpeakSentenceS3;//shows the alan speak SHADOW
	public GameObject alanSpeakSentenceS4;//shows the alan speak SHADOW
	public GameObject Verbs;//gameobject for menu
	float timeLimitSetter = 3;//set the speaktimelimit seconds
	float timeLimit;//how much talk has already passed
	Vector3 place = new Vector3(0, 0, 16);//Alans clicked(or walking) position
	SpriteRenderer spriteRenderer;
	public static bool paperbool; 
	GameObject paper;//Gameobject paper
	public static int AlanAnimation;// Alans animation integer for animatotor
	public static int HHAnimation;//Hitchhiker animation integer for animatotor
	string walkTargetName = string.Empty;//walk table name of the item Alan walks to
	public static int bonus;//points gained 
	public GameObject darkness;//darkness for flashlight
	public GameObject darkness2;//darkness for flashlight
	bool walkBool;//bool true = walkin false = stop walking
	int effect;//effect for flashlight darkness
	public static bool CanPick;

	//walktable positions
	Vector3[,] itemAlanWalkPositionTable = {
		{new Vector3 (-2.296f, -0.117f, 16)},//paper books
		{new Vector3 (-2.675f, 0.046f, 16)},
		{new Vector3 (-1.7f, 0.27f, 16)},
		{new Vector3 (0.783f, 0.426f, 16)},//sign
		{new Vector3 (0.851f, -0.77f, 16)},
		{new Vector3 (-1.7f, 0.27f, 16)},
		{new Vector3 (1.3f, -0.15f, 16)},//gap
		{new Vector3 (16.25f, -0.16f, 16)},//window
		{new Vector3 (14.97f, -0.18f, 16)},//thermos
		{new Vector3 (14.742f, -0.18f, 16)},//coffeemaker
		{new Vector3 (14.232f, -0.36f, 16)},
		{new Vector3 (16.25f, -0.16f, 16)},
		{new Vector3 (15.7f, -0.5f, 16)},//hatch
		{new Vector3 (14.7409f, -0.18f, 16)},//coffee machine pot
		{new Vector3 (14.2331f, -0.36f, 16)},//coffee machine pot filled with water
		{new Vector3 (14.74f, -0.18f, 16f)},
		{new Vector3 (14.5f, -0.18f, 16f)},
		{new Vector3 (15.476f, -0.131f, 16)},
		{new Vector3 (14.741f, -0.1801f, 16f)},
		{new Vector3 (15.8f, -0.488f, 16)},
		{new Vector3 (21.3f, -0.24f, 16)},
		{new Vector3 (21.675f, -0.239f, 16)},
		{new Vector3 (22, -0.2365f, 16)},
		{new Vector3 (24.47f, -0.42f, 16)},
		{new Vector3 (24.475f, -0.42f, 16)},
		{new Vector3 (24.54f, -0.31f, 16)},
		{new Vector3 (27.365f, -0.19f, 16)},
		{new Vector3 (34.271f, -0.442f, 16)},
		{new Vector3 (34.592f, -0.795f, 16)},
		{new Vector3 (36.45f, -0.791f, 16)},
		{new Vector3 (36.4501f, -0.791005f, 16)},
		{new Vector3 (36.45001f, -0.792f, 16)},
		{new Vector3 (36.45002f, -0.793f, 16)},
	};

	//walktable names
	string[,] itemAlanWalkNameTable = { 
		{"Books", "0"}, //1
		{"Car", "0"},//2
		{"Trunk", "0"},//3
		{"Sign", "101"},//picked
		{"Page 201", "102"},//picked
		{"Saw", "104"},//picked
		{"Gap", "102"},//picked
		{"Window", "0"},//4
		{"Thermos", "105"},//picked
		{"Coffee Maker", "0"},//5
		{"Dripping water", "0"},//6
		{"Page 203", "105"},//picked
		{"Hatch", "0"},//7
		{"Coffee Pot", "105"},//picked
		{"Coffee Pot filled with water", "102"},//openable		
		{"Coffee Pot filled with coffee", "105"},//picked
		{"Coffee grounds", "104"}, //picked
		{"Flashlight", "105"},//picked
		{"Wall", "104"},//8
		{"Darkness", "0"},//9
		{"Gun", "105"},//picked
		{"Page 210", "105"},//picked
		{"Tape", "0"},//openable	
		{"Hitchiker", "0"},//10
		{"Half Naked Hitchiker", "0"},//11
		{"Rock", "0"},//12
		{"216", "105"},//picked
		{"The Iron Bay Lighthouse", "0"},//13
		{"Lighthouse", "0"},
		{"Door???", "0"},//14
		{"Door?", "0"},//15
		{"Door", "0"},//16
		{"Open door", "0"},//17
	};

	//itemLooktable positions
	Vector3[,] itemLookPositionTable = {
		{new Vector3 (-1.5f, 1.4f, 16)},
		{new Vector3 (-1.79f, 1.35f, 16)},
		{new Vector3 (-1.59f, 1.35f, 16)},
		{new Vector3 (2.25f, 1.31f, 16)},
		{new Vector3 (0, 0, 16f)},
		{new Vector3 (-1.59f, 1.35f, 16)},
		{new Vector3 (1.9f, 0.92f, 16f)},
		{new Vector3 (16.1251f, 1.14f, 16)},
		{new Vector3 (15.23f, 0.92f, 16f)},
		{new Vector3 (15.028f, 0.947f, 16f)},
		{new Vector3 (14.11f, 0.72f, 16f)},
		{new Vector3 (0, 0, 16f)},
		{new Vector3 (15.7f, 0.64f, 16f)},
		{new Vector3 (15.028f, 0.947f, 16f)},
		{new Vector3 (15.028f, 0.947f, 16f)},
		{new Vector3 (15.028f, 0.947f, 16f)},
		{new Vector3 (14, 0.8f, 16f)},
		{new Vector3 (15.79f, 1.03f, 16f)},
		{new Vector3 (14.9f, 1.03f, 16f)},
		{new Vector3 (15, 1, 15f)},
		{new Vector3 (20.4f, 1.03f, 16)},
		{new Vector3 (20.4f, 1.03f, 16)},
		{new Vector3 (21.9f, 1.03f, 16)},
		{new Vector3 (25.02f, 1.07f, 16)},
		{new Vector3 (25.02f, 1.07f, 16)},
		{new Vector3 (23.393f, 1.647f, 16)},
		{new Vector3 (29.013f, -0.091f, 16)},
		{new Vector3 (34.963f, 1, 16)},
		{new Vector3 (34.592f, 1.001f, 16)},
		{new Vector3 (36.389f, 0.947f, 16)},
		{new Vector3 (36.3891f, 0.9471f, 16)},
		{new Vector3 (36.388f, -0.792f, 16)},
		{new Vector3 (36.387f, -0.793f, 16)},
	};

	//itemLooktable names
	string[,] itemLookTable = { 
		{"Alan", "One handsome guy"},
		{"Books", "How to: Write walls,\npunch a paparazzi\nand rent a cabin\n - A. Lake"},
		{"Car", "'VAN 0124'\nIs this even my car?"},
		{"Trunk", "I can open that"},
		{"Saw", "Saw for metal"},
		{"Page 201", " "},
		{"Gap", "I need get cross"},
		{"Sign", "Dangerous Bridge\nTravel at own risk\n3 Tons\nLoadlimit"},
		{"Coffee Maker", "HakkaBlendiitta©"},
		{"Thermos", " HyperCaffeinated\nCollectors Edition."},
		{"Window", " A window"},
		{"Dripping water", " Someone should fix that."},
		{"Page 203", " "},
		{"Hatch", "NOPE."},
		{"Coffee Pot", "It's empty"},
		{"Coffee Pot filled with water", "It's wet"},
		{"Coffee Pot filled with coffee", "It's coffee"},
		{"Coffee grounds", "DamnGood Coffee"},
		{"Flashlight", "Battery will last more than 5 minutes"},
		{"Wall", "Just an ordinary wall"},
		{"Darkness", "I must get out"},
		{"Gun", "Colt Python Revolver"},
		{"Page 210", " "},
		{"Tape", "What I supposed\nto do with that?"},
		{"Hitchiker", "Now you die"},
		{"Half Naked Hitchiker", "Oh my"},
		{"Rock", "It's a rock, hard"},
		{"216", " "},
		{"The Iron Bay Lighthouse", "The Iron Bay Lighthouse"},
		{"Lighthouse", "Not able to read this"},
		{"Door???", "I need to get in\nbut there's is no door"},
		{"Door?", "Now what?"},
		{"Door", "It's a door!"},
		{"Open door", "Game Over"},
	};

	//string[,] itemPaperTable = {number, name, picturename}
	string[,] itemPaperTable = { 
		{"Page 201", "P1 - Bridge/", "paper1"},
		{"Page 203", "P2 - House/", "paper2"},
		{"Page 210", "P3 - Hitchiker/", "paper3"},
		{"216", "P4 - Lighthouse/", "paper4"},	
	};

	//string[,] itemOpen = {number, name, picturename, added}
	string[,] itemOpenTable = { 
		{"Trunk", "P1 - Bridge/", "carbackhatch", "Saw"},
		{"Window", "P2 - House/", "windowopen", "Page 203"},
		{"Door","P4 - Lighthouse/", "LHDoorOpen", "Nope"},
		{"Trunk3", "P4 - Bridge/", "carbackhatch", string.Empty},
	};

	//string[,] itemClose = {number, name, picturename, removed}
	string[,] itemCloseTable = { 
		{"Trunk", string.Empty, "emptypixel", "Saw"},
		{"Window", "P2 - House/", "windowclose", "Page 203"},
		{"Door", "P4 - Lighthouse/", "LHDoorClosed", "Nope"},
		{"Trunk3", string.Empty, "emptypixel", string.Empty},
	};

	string[,] itemUseWithTable = { 
		{"Saw", "Sign", "101", "Y", "N", "Picked", string.Empty},
		{"Sign", "Gap", "102", "N", "Y", "BridgeLtR", string.Empty},
		{"Coffee Pot", "Dripping water", "102", "N", "N", "UseWith", string.Empty},
		{"Coffee Pot filled with water", "Coffee Maker", "105", "N", "N", "UseWith", string.Empty},
		{"Coffee grounds", "Coffee Maker", "105", "N", "Y", "UseWith", string.Empty},
		{"Coffee Pot filled with coffee", "Alan", "1001", "N", "Y", "UseWith","Use"},
		{"Wall", "Flashlight", "108", "N", "N", "UseWith","Usewith"},
		{"Darkness", "Flashlight", "107", "N", "N", "UseWith", string.Empty},
		{"Rock", "Flashlight", "108", "N", "N", "UseWith","Usewith"},
		{"Hitchiker", "Flashlight", "107", "N", "N", "UseWith","Usewith"},
		{"Half Naked Hitchiker", "Gun", "106", "N", "N", "UseWith","Usewith"},
		{"The Iron Bay Lighthouse", "Flashlight", "107", "N", "N", "UseWith","Usewith"},
		{"Door?","Flashlight", "108", "N", "N", "UseWith","Usewith"}
	};

	/// <summary>
	/// These bounds keep the speech text near Alan and within the playable area.
	/// </summary>
	float AlanTalkTextMinX = -1.7f;//alan talk text minimum X Alans position
	float AlanTalkTextMaxX = 100;//alan talk text maximum X Alans position

	float AlanTalkTextMinY = -0.71f;//alan talk text mminimumY Alans position
	float AlanTalkTextMaxY = 14.2f;//alan talk text maximum Y Alans position


	// Use this for initialization
	void Start ()
	{
		mouseStatus = string.Empty;

		verbSentence.GetComponent<TextMesh> ().text = string.Empty;

		place = GameObject.Find ("Alan").transform.position;
	}

	// Update is called once per frame
	void Update ()
	{
		//break animation
		if (place != Alan_Walking.clickVector && mouseStatus != string.Empty) {
			walkBool = false;		}

		// While a paper page is open, every other input is ignored. Only a right click closes the
		// page.
		if (!paperbool) { //can move only when paper isn't active

			//Darkness with flashlight offset
			if (effect == 1 && darkness) {
				darkness.transform.position = Vector3.MoveTowards (darkness.transform.position, new Vector3 (14.19f, 0.278f, 16), 0.5f * Time.deltaTime);
				darkness2.transform.position = Vector3.MoveTowards (darkness2.transform.position, new Vector3 (16.75f, 0.278f, 16), 0.5f * Time.deltaTime);
			}

			//Darkness with flashlight offset 2
			if (effect == 2 && darkness2) {
				darkness2.transform.position = Vector3.MoveTowards (darkness2.transform.position, new Vector3 (17, 0.278f, 17), 2 * Time.deltaTime);
			}

			// This pass completes a use-with that the animation flow flagged through CanPick.
			if (CanPick && itemInUse && itemPosition) { 
				UseItemWith2 (itemPosition);
			}

			//
			//puts veb sentense from another Objectss clicks to clear 
			//
			if (mouseStatus == string.Empty) {
				verbSentence.GetComponent<TextMesh> ().text = string.Empty;
				MenuColorReset ();
			}

			//
			//get Clicked item and store it to Verb (this is used when you write verb -> item)
			//
			if (Input.GetKeyDown (KeyCode.Mouse0) && Alan_Walking.CanMove) {
				VerbMenu ();
			}

			//
			//writes the use with sentence while an item is in use
			//
			if (itemInUse)
				UsingThisItemText (itemInUse, verbSentence.GetComponent<TextMesh> ().text);


			//
			//send alan to destination to use item screen clicked third
			//
			if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "UseWith" && itemInUse && Alan_Walking.CanMove) {
				WalkToText ();
			}

			if (walkBool && itemInUse) {
				AlanPosition (itemPosition);

			}

			//
			//opening item and send alan to destination to use item screen clicked second
			//
			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Open") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Open") {
				AlanPosition (itemPosition);
			}
				
			else if (mouseStatus == "Open") {
				VerbClicked (mouseStatus);
			}

			//
			//closing item and send alan to destination to use item screen clicked second
			//
			if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Close") {
				WalkToText ();


			} else if (walkBool && mouseStatus == "Close") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Close") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Use") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Use") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Use") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Pick up") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Pick up") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Pick up") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Write") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Write") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Write") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Pull") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Pull") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Pull") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Push") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Push") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Push") {
				VerbClicked (mouseStatus);
			}

			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Talk to") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Talk to") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Talk to") {
				VerbClicked (mouseStatus);
			}
							
			else if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus == "Look at") {
				WalkToText ();
			} else if (walkBool && mouseStatus == "Look at") {
				AlanPosition (itemPosition);
			} else if (mouseStatus == "Look at") {
				VerbClicked (mouseStatus);
			}


			//
			//Alan speak setup
			//
			if (alanSpeakSentence.GetComponent<TextMesh> ().text != string.Empty) {
				//alan speak shadow
				AlanTalkTextShadow (alanSpeakSentence.GetComponent<TextMesh> ().text);


				//timelimit to text dissapear
				if (timeLimit >= 0)
					timeLimit -= Time.deltaTime;

				// Once the time runs out, the speech text and all four shadow layers are cleared
				// and the timer is reset.
				if (timeLimit <= 0) {
					alanSpeakSentence.GetComponent<TextMesh> ().text = string.Empty;
					alanSpeakSentenceS1.GetComponent<TextMesh> ().text = string.Empty;
					alanSpeakSentenceS2.GetComponent<TextMesh> ().text = string.Empty;
					alanSpeakSentenceS3.GetComponent<TextMesh> ().text = string.Empty;
					alanSpeakSentenceS4.GetComponent<TextMesh> ().text = string.Empty;
					timeLimit = timeLimitSetter;
				}


			}

			//if any click is given again in alan took set timelimit lower
			if (Input.GetKeyDown (KeyCode.Mouse0) && mouseStatus != string.Empty) {
				// A new click during an action restarts the speech timer and cancels any pending
				// pick.
				timeLimit = timeLimitSetter;
				CanPick = false;
			}

			//clear cannot use that sentence
			if (verbSentence.GetComponent<TextMesh> ().text == "I cannot use that.") {
				verbSentence.GetComponent<TextMesh> ().text = string.Empty;
				AlanTalkTextShadow (string.Empty);
			}

			//right click cancels the current action
			if (Input.GetKeyDown (KeyCode.Mouse1) && AlanAnimation < 100) {
				// Setting the walk target to Alan's own position stops him where he is.
				Alan_Walking.clickVector = GameObject.Find ("Alan").transform.position;			
				Debug.Log ("mouse1");			
				timeLimit = timeLimitSetter;
				MenuColorReset ();
				Destroy (itemInUse);
				walkBool = false;
				verbSentence.GetComponent<TextMesh> ().text = string.Empty;
				mouseStatus = string.Empty;
			}
		} else if (paperbool) { //Can move when paper is on screen, but only for reading
			if (Input.GetKeyDown (KeyCode.Mouse1)) {
				Destroy (paper);			
				paperbool = false;	
			}
		}
	}


	//
	//verb moving place
	//
	void VerbMenu ()
	{		
		RaycastHit hit; //mouse clicket position
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); //mouse press ray
			
		if (Physics.Raycast (ray, out hit)) {
			//
			//Select menu when
			//
			if (hit.collider.tag == "Menu") {  
				verbSentence.GetComponent<TextMesh> ().text = string.Empty;
				alanSpeakSentence.GetComponent<TextMesh> ().text = string.Empty;
				AlanTalkTextShadow (string.Empty);

				MenuColorReset ();

				if (itemInUse)
					Destroy (itemInUse);				

				//"Click colour"
				hit.collider.GetComponent<TextMesh> ().color = new Color32 (252, 252, 252, 252);

				//MenuTextObjectTextSetter to store string

				verbSentence.GetComponent<TextMesh> ().text = hit.collider.GetComponent<TextMesh> ().text;

				// The verb text shown in the menu becomes the state string. Menu labels must match
				// the verb names compared in Update.
				mouseStatus = verbSentence.GetComponent<TextMesh> ().text;

				Debug.Log ("mouseStatus: " + mouseStatus);
			}
		}
	}

	//
	//gameobject walking area information
	//
	void WalkToText ()
	{
		RaycastHit hit; //mouse clicket position
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); //mouse press ray

		//get mouse click positon
		if (Physics.Raycast (ray, out hit)) {

			// Clicking Alan himself uses his position as the target instead of the walk table.
			if (hit.collider.name == "Alan") {
				itemPosition = hit.collider.gameObject;
				AlanPosition (hit.collider.gameObject);
				walkTargetName = "Alan";
			} else if (hit.collider.tag != "Menu" && hit.collider.tag != "Walkable" && hit.collider.tag != "Walkable1"
			         && hit.collider.tag != "Walkable2" && hit.collider.tag != "Walkable3" && hit.collider.tag != "Walkable4"
			         && hit.collider.tag != "Walkable5" && hit.collider.tag != "Picked") {		
				itemPosition = hit.collider.gameObject;
				AlanPosition (hit.collider.gameObject);
			} 
			
			else if (hit.collider.tag == "Picked" && mouseStatus != "Use" && mouseStatus != "UseWith") {
				LookTextPicked (hit.collider.gameObject);
			} 
			
			else if (hit.collider.tag == "Picked" && mouseStatus == "Use") {
				Use (hit.collider.gameObject);
			}
		}
	}



	//
	//itme is done open
	//
	void Open (GameObject OpenObject)
	{
		if (OpenObject.tag == "Close") {		
			// Row count is Length / 4 because each row has four columns. Column 3 names the object
			// that becomes pickable once this one is opened. Every shown name in column 3 must
			// exist in the scene, or GameObject.Find returns null here.
			for (int i = 0; i < itemOpenTable.Length / 4; i++) {
				if (itemOpenTable [i, 0] == OpenObject.name) {
					
					OpenObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (itemOpenTable [i, 1] + itemOpenTable [i, 2]);

					OpenObject.tag = "Open";

					// Opening the lighthouse door locks movement and advances the story point to
					// 5.
					if (OpenObject.name == "Door") {
						Alan_Walking.CanMove = false;
						Alan_Walking.storypoint = 5;
					}

					// An untagged item has no collider yet, so one is added before retagging. This
					// keeps it from gaining a second collider on a repeat open. An item already picked
					// stays in the inventory as it is.
					if (GameObject.Find (itemOpenTable [i, 3]).tag == "Untagged") {
						GameObject.Find (itemOpenTable [i, 3]).AddComponent<BoxCollider> ();
					}
					if (GameObject.Find (itemOpenTable [i, 3]).tag != "Picked")
						GameObject.Find (itemOpenTable [i, 3]).tag = "Pick up";
				}

			}
			mouseStatus = string.Empty;
			MenuColorReset ();
		} else
			CannotText (OpenObject);
	}

	//
	//close item that is opened
	//
	void Close (GameObject OpenObject)
	{
		if (OpenObject.tag == "Open") {	
			// Each close row also has four columns. Column 3 plays no part here, because the
			// removed item is taken from the open table instead.
			for (int i = 0; i < itemCloseTable.Length / 4; i++) {
				if (itemCloseTable [i, 0] == OpenObject.name) {

					OpenObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (itemCloseTable [i, 1] + itemCloseTable [i, 2]);

					OpenObject.tag = "Close";

					// This uses the open table's item column at the close table's row index. It
					// works only while both tables list the same objects in the same order. An item
					// already picked stays in the inventory as it is.
					if (GameObject.Find (itemOpenTable [i, 3]).tag != "Picked")
						GameObject.Find (itemOpenTable [i, 3]).tag = "Untagged";
				}									
			}
			mouseStatus = string.Empty;
			MenuColorReset ();
		} else
			CannotText (OpenObject);

	}

	//
	//pick item using picks list suitable place to show to player what items player has picked
	//
	void Pick (GameObject pickObject)
	{
		if (pickObject.tag == "Picked") {		
			CannotText (pickObject);
		}

		if (pickObject.tag == "Pick up") {			
			for (int a = 0; a < itemAlanWalkNameTable.Length / 2; a++) {				
				if (itemAlanWalkNameTable [a, 0] == pickObject.name) {
					doAnimation ("Alan", Int32.Parse (itemAlanWalkNameTable [a, 1]));

					// Collecting a page or the thermos adds a bonus point.
					if (pickObject.name == "Thermos" || pickObject.name == "Page 201" || pickObject.name == "Page 203" || pickObject.name == "Page 210" || pickObject.name == "216")
						bonus++;
					// Setting a to 100 ends the walk-table search at the first name match. The
					// animation number comes from column 1 of the walk name table.
					a = 100;
				}
			}

			// The name is added before DrawItems, which places only the entry whose name matches
			// the picked object.
			pList.Add (pickObject.name);
			DrawItems (pickObject);
			mouseStatus = string.Empty;
			MenuColorReset ();
		} else {			
			CannotText (pickObject);
		}


	}

	//
	//DrawItems
	//
	void DrawItems (GameObject picked)
	{
		float picsPositionX = 0;
		float picsPositionY = -0.5f;
		int mult = -1;
		// The picked object is parented to this script's object, so it moves with it.
		picked.transform.parent = this.transform;

		// The collider is resized to the inventory slot size so the shrunken icon stays clickable.
		picked.GetComponent<BoxCollider> ().size = new Vector3 (0.7f, 0.29f, 0.2f);

		for (int i = 0; i <= pList.Count - 1; i++) {

			// The layout has four slots per row. The slot x is offset by the camera x and clamped
			// so the bar follows the camera. Example: with the camera at x 10, slot 1 sits at
			// 11.1. mult starts at -1 and rises on each index divisible by 4, giving row 0 for
			// indexes 0 to 3, row 1 for 4 to 7, and so on.
			if (i % 4 == 1) {//4
				picsPositionX = Mathf.Clamp (1.1f + GameObject.Find("MainCamera").transform.position.x, 1.1f, 50f);	
			} else if (i % 4 == 2) {//5
				picsPositionX = Mathf.Clamp (1.9f + GameObject.Find("MainCamera").transform.position.x, 1.9f, 50f);
			} else if (i % 4 == 3) {//6
				picsPositionX = Mathf.Clamp (2.7f + GameObject.Find("MainCamera").transform.position.x, 2.7f, 50f);
			} else {//4
				picsPositionX = Mathf.Clamp (0.3f + GameObject.Find("MainCamera").transform.position.x, 0.3f, 50f);
				
				mult++;
			}

			if (picked.name == pList [i]) {
				picked.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
				// Each row sits 0.5 lower. Example: item index 5 has mult 1, so y is -1.22 - 0.5 =
				// -1.72.
				picked.transform.position = new Vector3 (picsPositionX, -1.22f + picsPositionY * mult, 9);
				picked.tag = "Moved";
			}
		}
	}

	//
	//RemovePickedItem
	//
	void RemovePickedItem (GameObject removeItem)
	{
		pList.Remove (removeItem.name);
		Destroy (transform.FindChild (removeItem.name).gameObject);


		ReDraw (pList);
	}

	//
	//RemovePickedItem
	//
	void RemovePickedItem2 (GameObject removeItem)
	{
		pList.Remove (removeItem.name);


		ReDraw (pList);
	}

	void ReDraw (List<string> pickedItems)
	{
		for (int i = 0; i <= pList.Count - 1; i++) {
			float picsPositionX = 0;
			int mult = 0;
			float picsPositionY = -0.5f;

			if (i % 4 == 0) {//4
				picsPositionX = Mathf.Clamp (0.3f + GameObject.Find("MainCamera").transform.position.x, 0.3f, 50f);
			} else if (i % 4 == 1) {//4
				picsPositionX = Mathf.Clamp (1.1f + GameObject.Find("MainCamera").transform.position.x, 1.1f, 50f);			
			} else if (i % 4 == 2) {//5
				picsPositionX = Mathf.Clamp (1.9f + GameObject.Find("MainCamera").transform.position.x, 1.9f, 50f);
			} else if (i % 4 == 3) {//6
				picsPositionX = Mathf.Clamp (2.7f + GameObject.Find("MainCamera").transform.position.x, 2.7f, 50f);
			}

			// Rows are fixed at three here: indexes 8 and up all share mult 2.
			if (i > 3)
				mult = 1;

			if (i > 7)
				mult = 2;

			// Items are found by name, so each name in pList must match exactly one live object.
			GameObject.Find (pList [i]).transform.position = new Vector3 (picsPositionX, -1.22f + picsPositionY * mult, 9);
			
		}
	}


	//
	//copy item image and make it movable
	//
	void Use (GameObject UseObject)
	{
		if (UseObject.tag == "Picked") {
			// This copy is the cursor item. It is moved away from the scene and tagged, so
			// raycasts keep hitting the real scene objects under the mouse.
			itemInUse = Instantiate (UseObject, UseObject.transform.position, Quaternion.identity) as GameObject;
			
			itemInUse.tag = "UsingThisItem";
			
			itemInUse.transform.position = new Vector3 (1, 1, -20);
			
			itemInUse.name = UseObject.name;
			
			verbSentence.GetComponent<TextMesh> ().text = " " + UseObject.name + " with";
			
			mouseStatus = "UseWith";
		} else {
			CannotText (UseObject);
		}

	}

	//
	//writes "Use "name" with" string in menu
	//
	void UsingThisItemText (GameObject usingItem, string name)
	{
		verbSentence.GetComponent<TextMesh> ().text = "Use " + usingItem.name + " with ";

		RaycastHit hit; //mouse clicket position
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); //mouse press ray

		if (Physics.Raycast (ray, out hit)) {
			// The target is named only when it differs from the item in hand and carries an
			// interactive tag.
			if (usingItem.name != hit.collider.name) {
				if (hit.collider.tag == "Write" || hit.collider.tag == "Pick up" || hit.collider.tag == "Use"
				    || hit.collider.tag == "Open" || hit.collider.tag == "Close" || hit.collider.tag == "Pull" 
				    || hit.collider.tag == "BridgeLtR" || hit.collider.tag == "Paper" || hit.collider.tag == "Player"
				    || hit.collider.tag == "Push" || hit.collider.tag == "UseWith") {
					verbSentence.GetComponent<TextMesh> ().text = "Use " + usingItem.name + " with " + hit.collider.name;
				}
			} 
			
		}
	}

	//
	//you use item name table with
	//
	void UseItemWith (GameObject UseThis)
	{
		// Each use-with row has seven columns: item A, item B, Alan's animation number, "pick
		// target" flag, "remove used item" flag, new tag for the target, and an extra field. The
		// pair matches in either order.
		for (int i = 0; i < itemUseWithTable.Length / 7; i++) {
			if (itemUseWithTable [i, 0] == UseThis.name && itemUseWithTable [i, 1] == itemInUse.name 
			    || itemUseWithTable [i, 0] == itemInUse.name && itemUseWithTable [i, 1] == UseThis.name) {
				Debug.Log ("Use:" + itemInUse.name + " -> " + UseThis.name);

				UseThis.tag = itemUseWithTable [i, 5];

				doAnimation ("Alan", Int32.Parse(itemUseWithTable [i, 2]));
				itemPosition = UseThis;

				// The per-row effects are chosen by row index, not by name. Reordering or
				// inserting rows in itemUseWithTable changes which effect runs. Each effect also
				// needs AlanAnimation above 100, which every row except the "Coffee Pot filled
				// with coffee" row, with its value 1001, sets just before this.
				if (i == 1 && AlanAnimation > 100) {
					GameObject.Find ("Gap").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P1 - Bridge/SignGapy");
				} else if (i == 3 && AlanAnimation > 100) {
					GameObject.Find ("Coffee Pot filled with water").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P2 - House/CoffeeMachinePot");
					GameObject.Find ("Coffee Pot filled with water").transform.position = new Vector3 (14.946f, 0.3720f, 17);

					// The pot leaves the inventory list before it is reparented into the scene.
					// RemovePickedItem2 keeps the object alive and only redraws the remaining
					// slots.
					RemovePickedItem2 (GameObject.Find ("Coffee Pot filled with water"));
					GameObject.Find ("Coffee Pot filled with water").transform.parent = GameObject.Find ("HouseIN").transform;
					GameObject.Find ("Coffee Pot filled with water").transform.localScale = new Vector3 (1f, 1f, -1);

					GameObject.Find ("Coffee Pot filled with water").GetComponent<BoxCollider> ().size = new Vector3 (0.08f, 0.05f, 0.2f);
					// If the coffee grounds are still in the scene, the water pot reverts to an
					// empty "Coffee Pot" with no collider. Row 4, the grounds on the maker, later
					// finds that colliderless pot and fills it with coffee.
					if (GameObject.Find ("Coffee grounds")) {
						GameObject.Find ("Coffee Pot filled with water").name = "Coffee Pot";
						GameObject.Find ("Coffee Pot").tag = "Pick up";
						Destroy (GameObject.Find ("Coffee Pot").GetComponent<BoxCollider> ());
					} else {
						GameObject.Find ("Coffee Pot filled with water").name = "Coffee Pot filled with coffee";
						GameObject.Find ("Coffee Pot filled with coffee").GetComponent<SpriteRenderer> ().sprite = 
							Resources.Load<Sprite> ("P2 - House/CoffeeMachineFull");
						GameObject.Find ("Coffee Pot filled with coffee").tag = "Pick up";
					
					}
				} else if (i == 2 && AlanAnimation > 100) {
					GameObject.Find ("Coffee Pot").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P2 - House/CoffeeMachineWater");
					GameObject.Find ("Coffee Pot").transform.position = new Vector3 (14.232f, -0.132f, 17);
					RemovePickedItem2 (GameObject.Find ("Coffee Pot"));
					GameObject.Find ("Coffee Pot").transform.parent = GameObject.Find ("HouseIN").transform;
					GameObject.Find ("Coffee Pot").transform.localScale = new Vector3 (1f, 1f, -1);
					GameObject.Find ("Coffee Pot").GetComponent<BoxCollider> ().size = new Vector3 (0.08f, 0.05f, 0.2f);

					GameObject.Find ("Coffee Pot").name = "Coffee Pot filled with water";
					GameObject.Find ("Coffee Pot filled with water").tag = "Pick up";


				} else if (i == 6 && AlanAnimation > 100) {
					bonus++;

					GameObject.Find ("Wall").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P2 - House/walltext");
					Destroy (GameObject.Find ("Wall").GetComponent<BoxCollider> ());
				} else if (i == 5 && AlanAnimation > 100) {	
					Debug.Log ("kahvin juonti");
					// Drinking the coffee starts the darkness effect and removes the colliders
					// from the house objects, so only darkness2 can be clicked afterward.
					darkness.active = true;
					darkness2.active = true;
					effect = 1;
					if (GameObject.Find ("Page 203").tag != "Picked") {
						Destroy (GameObject.Find ("Page 203").GetComponent<BoxCollider> ());
					}
					if (GameObject.Find ("Thermos").tag != "Picked") {			
						Destroy (GameObject.Find ("Thermos").GetComponent<BoxCollider> ());
					}
					Destroy (GameObject.Find ("Dripping water").GetComponent<BoxCollider> ());
					Destroy (GameObject.Find ("Hatch").GetComponent<BoxCollider> ());
					Destroy (GameObject.Find ("Coffee Maker").GetComponent<BoxCollider> ());
					Destroy (GameObject.Find ("Window").GetComponent<BoxCollider> ());
					Destroy (GameObject.Find ("Wall").GetComponent<BoxCollider> ());
					darkness2.AddComponent<BoxCollider> ();
				} else if (i == 4 && AlanAnimation > 100) {
					// The missing collider marks the pot that row 3 left in the machine. A pot
					// found with a collider is elsewhere and is not filled.
					if (GameObject.Find ("Coffee Pot") && GameObject.Find ("Coffee Pot").GetComponent<BoxCollider> () == null) {
						Debug.Log ("ei hitboxia niin kuin pitääkin");
						GameObject.Find ("Coffee Pot").name = "Coffee Pot filled with coffee";
						GameObject.Find ("Coffee Pot filled with coffee").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P2 - House/CoffeeMachineFull");
						GameObject.Find ("Coffee Pot filled with coffee").tag = "Pick up";
						GameObject.Find ("Coffee Pot filled with coffee").AddComponent <BoxCollider> ();
					}

				} else if (i == 7 && AlanAnimation > 100) {
					Destroy (darkness2.GetComponent<BoxCollider> ());
					effect = 2;
				} else if (i == 8 && AlanAnimation > 100) {
					bonus++;

					GameObject.Find ("Rock").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("P3 - Hitchiker/LightRock2");
				} else if (i == 9 && AlanAnimation > 100) {
					doAnimation ("Hitchiker", 2 );
					GameObject.Find ("Hitchiker").name = "Half Naked Hitchiker";
				} else if (i == 10 && AlanAnimation > 100) {
					doAnimation ("Half Naked Hitchiker", 3);
				}

				else if (i == 11 && AlanAnimation > 100) {			
					GameObject.Find ("The Iron Bay Lighthouse").GetComponent<SpriteRenderer> ().sprite = 
						Resources.Load<Sprite> ("P4 - Lighthouse/LighthouseBuilding");
					GameObject.Find ("The Iron Bay Lighthouse").name = "Lighthouse";
					Destroy (GameObject.Find ("Lighthouse").GetComponent<BoxCollider> ());
					GameObject.Find ("Door???").AddComponent<BoxCollider> ();
					GameObject.Find ("Door???").GetComponent<BoxCollider> ().size = new Vector3 (0.15f, 0.15f, 0.15f);
					GameObject.Find ("Door???").tag = "Write";
				} else if (i == 12 && AlanAnimation > 100) {			
					GameObject.Find ("Door?").GetComponent<SpriteRenderer> ().sprite = 
						Resources.Load<Sprite> ("P4 - Lighthouse/LHDoorClosed");
					GameObject.Find ("Door?").tag = "Close";
					GameObject.Find ("Door?").name = "Door";

					// The old collider is replaced so the new one fits the closed-door sprite. The
					// "Close" tag lets Open act on it.
					Destroy (GameObject.Find ("Door").GetComponent<BoxCollider>());
					GameObject.Find ("Door").AddComponent<BoxCollider> ();
					GameObject.Find ("Door").transform.position = new Vector3 (36.179f, -0.053f, 18);
				}		

				if (itemUseWithTable [i, 4] == "Y") {
					RemovePickedItem (itemInUse);
				}	
				// Setting the index to 100 leaves the loop after the first matching row. This only
				// works while the table has fewer than 100 rows.
				i = 100;
			}
		}

		// When a match calls doAnimation, CanMove is set to false, so this "cannot" message shows
		// only when no row matched. The loop index jumping to 100 ends the search after the first
		// match.
		if (Alan_Walking.CanMove) {
			Debug.Log ("Cannot Use:" + itemInUse.name + " -> " + UseThis.name);
			CannotText (UseThis);
		}

	}

//
//you use item name table with
//
	void UseItemWith2 (GameObject UseThis)
	{
		for (int i = 0; i < itemUseWithTable.Length / 7; i++) {
			if (itemUseWithTable [i, 0] == UseThis.name && itemUseWithTable [i, 1] == itemInUse.name 
				|| itemUseWithTable [i, 0] == itemInUse.name && itemUseWithTable [i, 1] == UseThis.name) {
				// The "Y" in column 3 makes the target itself pickable and picks it at once, for
				// example the sign after the saw is used on it. This runs on a later frame, once
				// UseItemWith has set itemPosition and CanPick has been set.
				if (itemUseWithTable [i, 3] == "Y") {
					GameObject.Find (itemPosition.name).tag = "Pick up";
					Pick (GameObject.Find (itemPosition.name));
				}

				// Giving movement back and clearing itemInUse finishes a use-with. Without this, the
				// Update loop would call this method again every frame.
				Alan_Walking.CanMove = true;


				CanPick = false;

		
				verbSentence.GetComponent<TextMesh> ().text = string.Empty;

				Destroy (itemInUse);
				mouseStatus = string.Empty;
				MenuColorReset ();
			}
		}
	}

	//
	//Makes picked item is opened from paper and shows text
	//
	void LookTextPicked (GameObject lookObject)
	{
		if (lookObject.tag == "Picked" && mouseStatus == "Look at") {
			for (int i = 0; i < itemPaperTable .Length / 3; i++) {
				if (itemPaperTable [i, 0] == lookObject.name) {
					Debug.Log((itemPaperTable.Length / 3) + "nayttaa paperin");
					showBookPaper (lookObject); 

					mouseStatus = string.Empty;
					MenuColorReset ();
					i = 100;
				}
			}
		}

		if (lookObject.tag == "Picked" 
		    && (mouseStatus == "Write" || mouseStatus == "Open" || mouseStatus == "Close" || mouseStatus == "Pick up" 
		    || mouseStatus == "Talk to" || mouseStatus == "Pull" || mouseStatus == "Push")) {
			CannotText (lookObject);
		}
		//
		//shows looked name's text
		//
		else if (lookObject.tag == "Picked" && mouseStatus == "Look at") {
			for (int i = 0; i < itemLookTable.Length / 2; i++) {
				if (itemLookTable [i, 0] == lookObject.name) {				
					alanSpeakSentence.GetComponent<TextMesh> ().text = itemLookTable [i, 1];					
					//in range  xx.xx + 1.2f 
					alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
					                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
				
					mouseStatus = string.Empty;
					MenuColorReset ();
					i = 100;
				}

			}
			//
			//alan looking open and clicks alan
			//
		} else if (lookObject.name == "Alan" ) {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "Maybe later";
			//in range  xx.xx + 1.2f 
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, 
			                                                                AlanTalkTextMinX, AlanTalkTextMaxX), Mathf.Clamp (
				GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
			mouseStatus = string.Empty;
			MenuColorReset ();
		}



	}

	//
	//Shows item name and text when clicked
	//
	void LookText (GameObject lookObject)
	{
		//drop to correct place.
		if (lookObject.tag != "Menu" 
		    && lookObject.tag != "Walkable" && lookObject.tag != "Walkable2" && lookObject.tag != "Walkable3" && lookObject.tag != "Walkable4"
		    && lookObject.tag != "Walkable5"  && lookObject.tag != "Walkable1" && lookObject.tag != "Picked") {

			for (int i = 0; i < itemLookTable.Length / 2; i++) {	
				if (itemLookTable [i, 0] == lookObject.name) {
					for (int i2 = 0; i2 < itemAlanWalkNameTable.Length / 2; i2++) {		
						// The walk name table and the look position table share row indexes, not
						// the look text table. A look position whose x is 0 means "keep the text
						// where it is", so rows with x 0 leave the speech position unchanged.
						if (itemAlanWalkNameTable [i2, 0] == lookObject.name && itemLookPositionTable [i2, 0].x != 0)
							alanSpeakSentence.transform.position = itemLookPositionTable [i2, 0];							
					}

					alanSpeakSentence.GetComponent<TextMesh> ().text = itemLookTable [i, 1];

					i = 100;
					// "idk" is a non-empty placeholder that blocks the clearing branch for the
					// rest of this frame. AlanPosition then clears it.
					mouseStatus = "idk";
					MenuColorReset ();
				}
			}


		} 
		//opens paper
		if (lookObject.tag != "Menu" 
		    && lookObject.tag != "Walkable" && lookObject.tag != "Walkable2" && lookObject.tag != "Walkable3" && lookObject.tag != "Walkable4"
		    && lookObject.tag != "Walkable5" && lookObject.tag != "Walkable1" && lookObject.tag != "Picked") {
			showBookPaper (lookObject);
		}


	}

	//
	//writes on the item
	//
	void Write (GameObject writeObject)
	{
		if (writeObject.tag == "Write") {
			if (writeObject.name == "Door???") {
				GameObject.Find ("Door???").GetComponent<SpriteRenderer> ().sprite = 
					Resources.Load<Sprite> ("P4 - Lighthouse/LHDoorText");

				// The collider is rebuilt so it fits the new sprite's bounds.
				Destroy (GameObject.Find ("Door???").GetComponent<BoxCollider> ());

				GameObject.Find ("Door???").AddComponent<BoxCollider> ();

				// After writing, the door becomes a use-with target under a new name, which
				// matches the "Door?" row in itemUseWithTable.
				GameObject.Find ("Door???").tag = "UseWith";

				GameObject.Find ("Door???").name = "Door?";

			}
			doAnimation ("Alan", 109);
		} else
			CannotText (writeObject);
	}

	//
	//returns cannot pull item text
	//
	void Pull (GameObject pullObject)
	{
		CannotText (pullObject);
	}

	//
	//returns cannot push item text
	//
	void Push (GameObject pushObject)
	{
		CannotText (pushObject);
	}
	//
	//returns cannot talk item text
	//
	void Talk (GameObject talkObject)
	{
		CannotText (talkObject);
	}


	//
	//writes verb and the item under the mouse
	//
	void VerbClicked (string status)
	{
		RaycastHit hit; //mouse clicket position
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); //mouse press ray
	
		if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.tag != "Menu" && hit.collider.tag != "Walkable" && hit.collider.tag != "Walkable1" 
			    && hit.collider.tag != "Walkable2" && hit.collider.tag != "Walkable3" && hit.collider.tag != "Walkable4" 
			    && hit.collider.tag != "Walkable5" && hit.collider.tag != "Untagged") {
				verbSentence.GetComponent<TextMesh> ().text = status + " " + hit.collider.name;
			} else
				verbSentence.GetComponent<TextMesh> ().text = status;
		}

	}
	//
	//MenuColorReset turns menu text to black
	//
	void MenuColorReset ()
	{
		// Every text in the verb menu is reset to black, clearing the highlight of the chosen
		// verb.
		Component[] renderers = Verbs.GetComponentsInChildren (typeof(Renderer));
	
		foreach (Renderer r in renderers) {
			r.GetComponent<TextMesh> ().color = new Color32 (0, 0, 0, 255);
		}
	}
	//
	//when cannot use use item returns: "cannot..."
	//
	void CannotText (GameObject item)
	{
		// Tape and Hatch get special refusals before the general rules.
		if (item.name == "Tape" && mouseStatus == "Pick up") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "It would be too logical.";
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
		} else if (item.name == "Hatch" && mouseStatus == "Pick up") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "There is something EVIL and DEAD inside";
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
		} else if (mouseStatus == "UseWith") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "This makes no sense.";
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
			// In use-with mode the item in hand is dropped after a refusal.
			Destroy (itemInUse);
		} else if (item.tag == "Picked" && mouseStatus == "Pick up") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "That's already picked";
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
			mouseStatus = string.Empty;
			MenuColorReset ();
		} else if (item.tag == "Picked" && mouseStatus != "Pick up") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "I cannot " + mouseStatus.ToLower () + " that.";
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
		} else if (item.tag != "Menu" && item.tag != "Walkable" && item.tag != "Walkable1" 
		         && item.tag != "Walkable2" && item.tag != "Walkable3" && item.tag != "Walkable4" 
		         && item.tag != "Walkable5" && item.tag != "Untagged") {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "I cannot " + mouseStatus.ToLower () + " that.";
			// For scene objects the refusal sits above the object, using its collider height,
			// instead of above Alan.
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (item.transform.position.x, 
			                                                                AlanTalkTextMinX, AlanTalkTextMaxX), item.transform.position.y + item.GetComponent < Collider> ().bounds.size.y, 15);
		} else {
			alanSpeakSentence.GetComponent<TextMesh> ().text = "This is bug please contact maker\ntell him you love him so much but...";//can not use
			alanSpeakSentence.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("Alan").transform.position.x, AlanTalkTextMinX, AlanTalkTextMaxX), 
			                                                   Mathf.Clamp (GameObject.Find ("Alan").transform.position.y + 1.2f, AlanTalkTextMinY, AlanTalkTextMaxY), 15);
		}
	}

	//
	//sends alan to interact or look the object
	//
	void AlanPosition (GameObject item)//('item' for "walkbool" in update has to be same)
	{	


		// The target is chosen only at the start of a walk. Later frames reuse place, so the
		// random offset is not rolled again while Alan is moving.
		if (!walkBool) {
			if (item.name == "Alan") {
				place = item.transform.position;

			} else {
				for (int i = 0; i < itemAlanWalkNameTable.Length / 2; i++) {
					if (item.name == itemAlanWalkNameTable [i, 0]) {
						// A random offset of 0.001 to about 0.101 is added to x and y, so two
						// walks to the same object stop at slightly different places. Example: an
						// entry at x -2.296 lands Alan somewhere between -2.295 and -2.195.
						place = new Vector3 (itemAlanWalkPositionTable [i, 0].x + UnityEngine.Random.value / 10 + 0.001f, 
						                        itemAlanWalkPositionTable [i, 0].y + UnityEngine.Random.value / 10 + 0.001f, 
						                        itemAlanWalkPositionTable [i, 0].z);

						walkTargetName = itemAlanWalkNameTable [i, 0];
					}
				}
			}
		}

		
		walkBool = true;

		// The action fires only when Alan stands exactly on the target place and the clicked item
		// is the one whose walk entry set the name. The target is randomized once per walk, so
		// this exact Vector3 comparison depends on Alan_Walking moving him onto the point
		// precisely.
		if (GameObject.Find ("Alan").transform.position == place && item.name == walkTargetName) {
			//will do action when Alan is in position
			if (mouseStatus == "Look at") {
				LookText (item);
			} else if (mouseStatus == "Pick up") {
				Pick (item);
			} else if (mouseStatus == "Use") {
				Use (item);
			} else if (mouseStatus == "UseWith") {
				UseItemWith (item);
			} else if (mouseStatus == "Open") {
				Open (item);
			} else if (mouseStatus == "Close") {
				Close (item);
			} else if (mouseStatus == "Write") {
				Write (item);
			} else if (mouseStatus == "Pull") {
				Pull (item);
			} else if (mouseStatus == "Push") {
				Push (item);
			} else if (mouseStatus == "Talk to") {
				Talk (item);
			}
				
			mouseStatus = string.Empty;

			walkBool = false;
			MenuColorReset ();
		}

		Alan_Walking.clickVector = place;
	}

	//
	//updates alans speak text shadow 
	//
	void AlanTalkTextShadow (string speak)
	{
		// Four shadow copies hold the same text in black behind the main speech text.
		alanSpeakSentenceS1.GetComponent<TextMesh> ().text = speak;
		alanSpeakSentenceS1.GetComponent<TextMesh> ().color = Color.black;


		alanSpeakSentenceS2.GetComponent<TextMesh> ().text = speak;
		alanSpeakSentenceS2.GetComponent<TextMesh> ().color = Color.black;


		alanSpeakSentenceS3.GetComponent<TextMesh> ().text = speak;
		alanSpeakSentenceS3.GetComponent<TextMesh> ().color = Color.black;


		alanSpeakSentenceS4.GetComponent<TextMesh> ().text = speak;
		alanSpeakSentenceS4.GetComponent<TextMesh> ().color = Color.black;
	}

	//
	//shows the book paper of a page
	//
	void showBookPaper (GameObject book)
	{
		for (int i = 0; i < itemPaperTable.Length / 3; i++) {
			if (itemPaperTable [i, 0] == book.name) {
							
				// The paper is parented under "blackbottom" and follows the camera x, clamped
				// between 0 and 50.
				paper = Instantiate (Resources.Load ("Prefab/PaperBlack")) as GameObject; 
				paper.transform.position = new Vector3 (Mathf.Clamp (GameObject.Find ("MainCamera").transform.position.x, 0f, 50f), 0, 4);
				paper.transform.parent = GameObject.Find ("blackbottom").transform;
				paper.transform.FindChild ("paper1").gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> (itemPaperTable [i, 1] + itemPaperTable [i, 2]);
				// Setting paperbool freezes the other input handling in Update until a right
				// click.
				paperbool = true;
				MenuColorReset ();				
			}
		}
	}

	//
	//doAnimation function to make alan do animation
	//
	void doAnimation (string name, int animationNumber)
	{
		// Movement is locked until the use-with completion gives it back. Alan's number is kept in
		// AlanAnimation, so callers can read his last action.
		Alan_Walking.CanMove = false;
		if (name == "Alan")
			AlanAnimation = animationNumber;
		// Animator parameter "AnimationSet" must exist on the target's Animator.
		GameObject.Find (name).GetComponent<Animator> ().SetInteger ("AnimationSet", animationNumber);
	}


}
