/*
 * Sound toggle button: on start it shows the image matching the saved SoundOn preference. A tap
 * released over it, or a mouse release in the Windows editor, plays a click, shows an ad, then
 * flips the preference and the image. buttonTex[0] marks sound on and buttonTex[1] marks it off.
 */
using UnityEngine;

public class Sound_Btn_Script : MonoBehaviour 
{
	public	Texture2D[] buttonTex;
	public AudioClip btnSound;
	/// <summary>
	/// Read once when the component is created; platforms other than Android, iPhone and the
	/// Windows editor get no input handling.
	/// </summary>
	private RuntimePlatform platform = Application.platform;
	private string soundState=string.Empty;

	void Start () 
	{
		soundImage();
	}
	
	void Update () 
	{
		if(platform== RuntimePlatform.Android || platform== RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					if(guiTexture.HitTest (Input.GetTouch(0).position))
					{
						if(this.guiTexture.name=="PositiveButton"||this.guiTexture.name=="NegativeButton")
						{
							onTouchButton(this.guiTexture.name);
						}
					}
				}
				
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary) 
				{
					if(guiTexture.HitTest (Input.GetTouch(0).position))
					{
						if(this.guiTexture.name=="PositiveButton"||this.guiTexture.name=="NegativeButton")
						{
							onTouchButton(this.guiTexture.name);
						}
					}
				}
				
				// For SoundBtn, only a touch ending over the texture reaches onTouchButton, so a
				// tap toggles once, on release.
				if (Input.GetTouch(0).phase == TouchPhase.Ended) 
				{
					if(guiTexture.HitTest (Input.GetTouch(0).position))
					{
						onTouchButton(this.guiTexture.name);
					}
				}
			}
		}
		else if(platform== RuntimePlatform.WindowsEditor)
		{
			if(Input.GetMouseButtonUp(0))
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{
					onTouchButton(this.guiTexture.name);
				}
			}
		}
	}
	
	public void onTouchButton(string buttonName)
	{
		if(buttonName=="SoundBtn")
		{
			playSound(btnSound);
			soundBtnScript();
		}
	}
	
	void soundImage()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			this.guiTexture.texture=buttonTex[0];
		}
		else
		{
			this.guiTexture.texture=buttonTex[1];
		}
	}
	
	void setSound()
	{
		// Any value but True, including a missing key, counts as off, so the first press turns
		// sound on.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			this.guiTexture.texture=buttonTex[1];
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			this.guiTexture.texture=buttonTex[0];
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
	}
	
	public void soundBtnScript()
	{
		showAds();
		setSound();
	}
	
	void playSound(AudioClip clip)
	{
		if(soundState=="NORMAL")
		{
			this.GetComponent<AudioSource>().PlayOneShot(clip);			
		}
	}
	
	/// <summary>
	/// Shows the Ads
	/// </summary>
	void showAds()
	{
		AdManager.showAdMobAd();
	}
}
