/*
 * Drives one touch button on the game-over screen, with BtnType choosing what it does. A touch
 * that begins on the replay GUITexture shows the pressed texture and runs OnActionUp at once. Any
 * touch that ends restores the normal texture. OnActionUp plays a click when the "Sound"
 * preference is on (default 1), then loads scene 1 or scene 0.
 */
using UnityEngine;

public enum gameOverBtn
{
	replay,
	mainMenu
}

public class GameOverMenu : MonoBehaviour {
	
	public gameOverBtn BtnType = gameOverBtn.replay;
	
	public GUITexture replay;
	public Texture2D[] replay_tex;
	public AudioClip click;
	public GameObject ad;
	public GameObject Pousebutton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.touchCount>0)
	{
		foreach(Touch touch in Input.touches)
		{
			
            if(touch.phase == TouchPhase.Began)
			{
					if(replay.HitTest(touch.position))
					{
						
						// Index 1 is the pressed look and index 0 the normal look, so replay_tex
						// needs at least two entries.
						replay.texture = replay_tex[1];  
						OnActionUp();	
						
					}
			}
					
			if(touch.phase == TouchPhase.Ended)
			{
				// This runs for any ended touch, even one that never touched the button, so the
				// texture always returns to normal.
				replay.texture = replay_tex[0];      	
			}
		}
	}
	}
	
	
	
	void OnActionUp()
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		this.audio.PlayOneShot(click);
		
		switch(BtnType)
		{
			
			
		case gameOverBtn.replay:
			Application.LoadLevel(1);
			
			
			break;	
			
		case gameOverBtn.mainMenu:
			
			// Time.timeScale is global and survives a scene load, so it is set back to 1 before
			// scene 0 is loaded.
			Time.timeScale=1;
			Application.LoadLevel(0);
			
			break;
		}
		
	}
}
