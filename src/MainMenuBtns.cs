/*
 * Runs a main-menu button with the same press-and-release handling as the gallery buttons: a touch
 * beginning over the GUITexture shows the pressed texture and a click, and a release over it runs
 * OnActionUp. Play shows the Loading object and loads the Gallary scene, while rate and more open
 * store pages. Start tells the object named MainMusic to turn its music on.
 */
using UnityEngine;
using System;

[Serializable()]
public class MainMenuBtns : MonoBehaviour
{
	public GallaryBtn BtnType=GallaryBtn.PLAY;
	public GUITexture replay;
	public Texture2D[] replay_tex;
	public AudioClip click;
	public GameObject Loading;
	public virtual void  Start (){
		GameObject.Find("MainMusic").SendMessage("GameMusicOn");
	}
	
	public virtual void  Update (){
		// Escape, which Android reports for its back key, quits the application before any touches
		// are read in that frame.
		if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
		if (Input.touchCount > 0) {
			int i_counter = 0;
			Touch[] touches = Input.touches;
			while(i_counter < touches.Length){
				var touch = touches[i_counter];
				if (touch.phase == TouchPhase.Began) {
					if(replay.HitTest(touch.position))
					{
						replay.texture = replay_tex[1];
						if(PlayerPrefs.GetInt("Sound",1) == 1)
							audio.PlayOneShot(click);
					}
				}
				if (touch.phase == TouchPhase.Ended) {
					replay.texture = replay_tex[0];
					if(replay.HitTest(touch.position))
						OnActionUp();
				}
				
				i_counter++;
			}
		}
	}
	
	
	
	public virtual void  OnMouseEnter (){
		if(!IsMobile())
		{
			audio.PlayOneShot(click, 1);
			replay.texture = replay_tex[1];
		}
	}
	
	public virtual void  OnMouseExit (){
		if(!IsMobile())
			replay.texture = replay_tex[0];
	}
	
	public virtual void  OnActionUp (){
		if(BtnType == GallaryBtn.PLAY )
		{
			Loading.active = true;
			Application.LoadLevel("Gallary");
		} 
		else if(BtnType == GallaryBtn.RATE )
		{   
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		}
		else if(BtnType == GallaryBtn.MORE )
		{   
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
		}
	}
	
	
	/// <summary>
	/// True only on Android and iPhone players, so the hover handlers above change textures and
	/// play sounds on other platforms alone.
	/// </summary>
	public virtual bool  IsMobile (){
		bool val;
		val = (Application.platform == RuntimePlatform.Android);
		if(!val){
			val = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return val;
	}
	
}
