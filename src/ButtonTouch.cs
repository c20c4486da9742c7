/*
 * Drives a main-menu GUI-texture button: each frame it handles Escape, copies the lap timer's best
 * time into a label, and swaps the texture between buttonTex[0] (idle) and buttonTex[1] (pressed)
 * from the first touch or, in the Windows editor, the left mouse button. A release over the button
 * passes the GameObject's name to onTouchButton, which routes it to the play, settings, rate or
 * more-games action, and each of these first requests an ad. The static Menu_GUI.isAboutPress flag
 * is shared state: while it is set, Escape clears it instead of quitting, and onTouchButton
 * ignores every button.
 */
using UnityEngine;

public class ButtonTouch : MonoBehaviour {

	public Texture2D[] buttonTex;
	public AudioClip btnSound;
	string soundState = string.Empty;
	int control;
	public UILabel bestTime;
	RuntimePlatform platform = Application.platform;
	private static int sValue = 0;

	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Menu_GUI.isAboutPress) {

				Menu_GUI.isAboutPress = false;
			}
			else {
				Application.Quit ();
			}
		}

		bestTime.text = LapTimer.bestTime;

		if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0) {
				
				
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					if (this.guiTexture.HitTest (Input.GetTouch (0).position)) {		
						this.guiTexture.texture = buttonTex [1];
						// PositiveButton and NegativeButton fire on touch-down and again on each
						// held frame, rather than waiting for release.
						if (this.name == "PositiveButton" || this.name == "NegativeButton")
							onTouchButton (this.name);
					}
					
					
					
				}
				
				// While the touch is held, the texture tracks whether the finger is still over the
				// button, so sliding off shows the idle texture.
				if (Input.GetTouch (0).phase == TouchPhase.Stationary || Input.GetTouch (0).phase == TouchPhase.Moved) {
					if (this.guiTexture.HitTest (Input.GetTouch (0).position)) {		
						this.guiTexture.texture = buttonTex [1];
						if (this.name == "PositiveButton" || this.name == "NegativeButton")
							onTouchButton (this.name);
					} else {	
						this.guiTexture.texture = buttonTex [0];
					}
				}
				
				
				
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					if (this.guiTexture.HitTest (Input.GetTouch (0).position)) {
						this.guiTexture.texture = buttonTex [0];
						onTouchButton (this.name);
					}
				}
			}
		} 
		
		else if (platform == RuntimePlatform.WindowsEditor) {
			if (Input.GetMouseButtonDown (0)) {
				
				if (this.guiTexture.HitTest (Input.mousePosition)) {
					this.guiTexture.texture = buttonTex [1];
				}
				
				
				
			}
			
			if (Input.GetMouseButtonUp (0)) {
				
				if (this.guiTexture.HitTest (Input.mousePosition)) {
					this.guiTexture.texture = buttonTex [0];
					onTouchButton (this.name);
				}
				
				
			}

		}

	}

	public void onTouchButton(string buttonName)
	{ 
		if (Menu_GUI.isAboutPress) {
			return ;
		}
		if (buttonName == "PlayBtn") {
			playSound (btnSound);
			playGame ();
		}
		else if (buttonName == "Setting") {
			settings ();
		}
		else if (buttonName == "RateBtn") {
			playSound (btnSound);
			rateGame ();
		}
		else if (buttonName == "MoreBtn") {
			playSound (btnSound);
			moreGames ();
		}
	
	}

	public void playGame()
	{ 
		showAds ();
		Application.LoadLevel (1);
	}
	void playSound(AudioClip clip)
	{
		// Sound plays only when soundState is exactly "NORMAL"; any other value stays silent.
		if (soundState == "NORMAL") {
			GetComponent < AudioSource > ().PlayOneShot (clip);
		}
		
	}

	public void settings()
	{ 
		showAds ();
		Menu_GUI.isAboutPress = true;
	}
	
	public void rateGame()
	{
		showAds ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenvivio.real.offroad.jeep.racing.simulation");

	}
	
	public void moreGames()
	{ 	
		showAds ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Zenvivio");

	}


	void showAds(){
		AdManager.showAdMobAd ();
	}
}
