/*
 * Drives one gallery-screen button built from a GUITexture: touches and mouse hover swap between
 * the two textures in replay_tex, and a release over the button runs OnActionUp, which acts on
 * BtnType. Play loads the scene named "City_" plus MainGallary.cur_level when that level is
 * unlocked, home returns to the MainMenu scene, and more opens a store page in the browser. Start
 * asks the object named GallaryMusic to turn its music on.
 */
using UnityEngine;
using System;

[Serializable()]
public class GallaryBtns : MonoBehaviour
{
	public MainMenuBtn BtnType=MainMenuBtn.PLAY;
	public GUITexture replay;
	public Texture2D[] replay_tex;
	public AudioClip click;
	public GameObject Loading;
	public GUIText  unlockleveltext;
	public virtual void  Start (){
		GameObject.Find("GallaryMusic").SendMessage("GameMusicOn");

	}
	
	public virtual void  Update (){
		if (Input.touchCount > 0) {
			int i_counter = 0;
			Touch[] touches = Input.touches;
			while(i_counter < touches.Length){
				var touch = touches[i_counter];
				// A press that begins inside the button shows the pressed texture and plays the
				// click when the Sound preference is 1, which is also the value read when the key
				// is unset.
				if (touch.phase == TouchPhase.Began) {
					if(replay.HitTest(touch.position))
					{
						replay.texture = replay_tex[1];
						if(PlayerPrefs.GetInt("Sound",1) == 1)
							audio.PlayOneShot(click);
					}
				}
				// Every ending touch restores the normal texture, even one outside the button, but
				// the action runs only when the release lands inside it, so sliding off before
				// lifting cancels the press.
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
		if(BtnType == MainMenuBtn.PLAY )
		{
			// Loading shows and the scene loads only if the key "level_" plus cur_level holds 1; a
			// missing key reads as 0, so a locked level stays in the gallery with its caption.
			if(PlayerPrefs.GetInt("level_"+ MainGallary.cur_level)==1)
			{
				unlockleveltext.active=false;
				Loading.active=true;
				Application.LoadLevel("City_"+ MainGallary.cur_level);
			}
		} 
		else if(BtnType == MainMenuBtn.HOME )
		{   
			Application.LoadLevel ("MainMenu");
		}
		else if(BtnType == MainMenuBtn.MORE )
		{   
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
		}
	}
	
	
	public virtual bool  IsMobile (){
		bool val;
		val = (Application.platform == RuntimePlatform.Android);
		if(!val){
			val = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return val;
	}
}
