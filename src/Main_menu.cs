/*
 * Draws a centred column of menu buttons; three of them load scenes by name and the last quits the
 * application.
 */
using UnityEngine;

public class Main_menu : MonoBehaviour {
	public GUISkin guisSkin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		GUI.skin = guisSkin;	//Use Our Skin
		
		// At 800x600 the 100-wide area starts at x 350, y 200.
		GUILayout.BeginArea (new Rect( (Screen.width/2) - 50, (Screen.height/2)-100 , 100, 300));
		
		if(GUILayout.Button("New Game")){
			Application.LoadLevel("intro");
		}
		// Empty labels space the buttons apart.
		GUILayout.Label("");
		
		if(GUILayout.Button("How To Play")){
			Application.LoadLevel("HowToPlay");
		}
		GUILayout.Label("");
		
		if(GUILayout.Button("Credits")){
			Application.LoadLevel("credits");
		}
		GUILayout.Label("");
		
		if(GUILayout.Button("Quit")){
			Application.Quit();
		}
		
		GUILayout.EndArea ();
	}
}
