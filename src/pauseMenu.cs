/*
 * Handles one pause-menu button: a touch beginning over its GUITexture shows the pressed texture
 * and runs OnActionUp at once, and any touch ending restores the normal texture. OnActionUp plays
 * the click when sound is on, then resumes play, reloads the current city level, or loads scene 0.
 */
using UnityEngine;
using System;

[Serializable()]
public class pauseMenu : MonoBehaviour
{
	public pouseBtn BtnType=pouseBtn.resume;
	public GUITexture replay;
	public Texture2D[] replay_tex;
	public AudioClip click;
	public GameObject ae;
	public GameObject Pousebutton;
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		
		if (Input.touchCount > 0) {
			int i_counter = 0;
			Touch[] touches = Input.touches;
			while(i_counter < touches.Length){
				var touch = touches[i_counter];
				if (touch.phase == TouchPhase.Began) {
					if(replay.HitTest(touch.position))
					{replay.texture = replay_tex[1];
						OnActionUp();}
				}
				if (touch.phase == TouchPhase.Ended) {
					replay.texture = replay_tex[0];
				}
				
				i_counter++;
			}
		}
	}
	
	public virtual void  OnActionUp (){
		if(PlayerPrefs.GetInt("Sound",1) == 1)
			audio.PlayOneShot(click);
		if(BtnType == pouseBtn.resume )
		{	
			ae.active=false;
			Pousebutton.active=true;
			GameObject.Find ("MAIN").SendMessage("doPaoused",false);
		} 
		else if(BtnType == pouseBtn.replay )
		{   
			Application.LoadLevel("City_"+ MainGallary.cur_level);
			// Time.timeScale carries over between scenes, so setting it to 1 keeps the loaded
			// scene from running at the current time scale.
			Time.timeScale = 1;
		}
		else if(BtnType == pouseBtn.mainMenu )
		{   
			Application.LoadLevel (0);         		 		
			Time.timeScale = 1;
		}
	}
	
}
