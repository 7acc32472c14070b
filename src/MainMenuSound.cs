/*
 * Runs the same toggle pattern for the "Sound" key, which GameOverMenu and PauseButton check
 * before playing clicks. Awake picks texture 0 or 2 and stops the AudioSource when sound is off. A
 * press shows texture 1 or 3. Releasing over the button calls OnActionUp to flip the flag, then
 * the texture is refreshed.
 */
using UnityEngine;

public class MainMenuSound : MonoBehaviour {
	
	public GUITexture Sound;
	public Texture2D[] Sound_tex;
	public AudioClip click;
	
	void Awake(){
		if(PlayerPrefs.GetInt ("Sound",1) == 1){
		Sound.texture = Sound_tex[0];
		}
			
		else{
		Sound.texture = Sound_tex[2];
		this.audio.Stop();
		}
	}
	
	void Update()
	{
		if(Input.touchCount>0)
		{
			foreach(Touch touch in Input.touches)
			{
				
				if(touch.phase == TouchPhase.Began)
				{
					if(Sound.HitTest(touch.position))
					{
						if(PlayerPrefs.GetInt ("Sound",1) == 1)
						Sound.texture = Sound_tex[1];
						else
						Sound.texture = Sound_tex[3];
					}
					
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					if(Sound.HitTest(touch.position))
					OnActionUp();
					
					if(PlayerPrefs.GetInt ("Sound",1) == 1)
					Sound.texture = Sound_tex[0];
					else
					Sound.texture = Sound_tex[2];
				}
			}
		}
	}
	
	void OnActionUp()
	{
		if(PlayerPrefs.GetInt ("Sound",1) == 1)
		{
		   PlayerPrefs.SetInt("Sound",0);	
		}
		else
		{
		  PlayerPrefs.SetInt("Sound",1);	
		  // The click is played only when sound is being switched back on.
		  this.audio.PlayOneShot(click);	
		}
	
       
	
	}
	
}
