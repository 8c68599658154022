/*
 * Draws the main menu with immediate-mode GUI: a logo, a START button that loads the "Drift"
 * scene, and a footer label, all sized from the screen dimensions.
 */
using UnityEngine;

public class Mainmeu : MonoBehaviour {
	
	public GUISkin skin;
	public Texture2D Logo = null;

	// Use this for initialization
	void Start () {

	}
	
	public void OnGUI () {
		
		// The custom skin replaces the default only when one is assigned.
		if (skin) {
			GUI.skin = skin;
			
		} 

		GUI.DrawTexture(new Rect(Screen.width/10,Screen.height/8, Screen.width/10*8, Screen.height/3),Logo);
		GUI.skin.button.fontSize = Screen.height/20;

		GUI.color = Color.white;
		// The button is centred and a quarter of the screen wide; at 1280x720 it lands at (480,
		// 576) with a size of 320x64.
		if (GUI.Button (new Rect(Screen.width/2-Screen.width/8,Screen.height/10*8, Screen.width/4, Screen.width/20),"START")) {
			
			Application.LoadLevel("Drift");
		}


		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0,Screen.height-50,Screen.width,50),"Airplane Flight Battle 3D");

	}

}
