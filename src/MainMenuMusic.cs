/*
 * Runs a music toggle button on the main menu and stores its state in the "Music" PlayerPrefs key
 * (default on). Awake sets the icon, starts or stops the AudioSource, and fills the score and
 * drift labels from saved values. Sound_tex uses indices 0 and 1 for normal and pressed while on,
 * and 2 and 3 while off. Releasing a touch over the button calls OnActionUp, which flips the flag
 * and playback. Escape quits.
 */
using UnityEngine;

public class MainMenuMusic : MonoBehaviour {
	
	public GUITexture Sound;
	public Texture2D[] Sound_tex;
	public AudioClip click;
	public GUIText Drift;
	public GUIText Score;
	void Awake(){
		if(PlayerPrefs.GetInt ("Music",1) == 1)
		{
		Sound.texture = Sound_tex[0];
		this.audio.Play();
		}
		else
		{
		Sound.texture = Sound_tex[2];
		this.audio.Stop();	
		}
		
		Score.text=""+PlayerPrefs.GetInt ("Score",0);
		Drift.text=""+PlayerPrefs.GetInt ("Drift",0);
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
						if(PlayerPrefs.GetInt ("Music",1) == 1)
						Sound.texture = Sound_tex[1];
						else
						Sound.texture = Sound_tex[3];
					}
					
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					if(Sound.HitTest(touch.position))
					OnActionUp();
					
					// This is read after any toggle, so the icon shows the new state.
					if(PlayerPrefs.GetInt ("Music",1) == 1)
					Sound.texture = Sound_tex[0];
					else
					Sound.texture = Sound_tex[2];
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		Application.Quit ();
	}
	
	void OnActionUp()
	{
		if(PlayerPrefs.GetInt ("Music",1) == 1)
		{
		   PlayerPrefs.SetInt("Music",0);	
		   this.audio.Stop();
		}
		else
		{
		  PlayerPrefs.SetInt("Music",1);	
		  this.audio.Play();	
		}
       
	
	}
	
}
