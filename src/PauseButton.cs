/*
 * Drives the in-game pause button. A touch that begins on it shows the pressed texture, creates a
 * new GameObject with a component added by type name, and calls onActionUp. That method clicks if
 * "Sound" is on, shows pauseMenu, hides this object and sends "doPaoused" with true to the object
 * named "MAIN". A touch that ends restores the normal texture.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public GUITexture pausebutton;
	public Texture2D[] pausebutton_tex;
	public GameObject pauseMenu;
	public AudioClip click;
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
					if(pausebutton.HitTest(touch.position))
					{
						
						pausebutton.texture = pausebutton_tex[1];  
						
						GameObject gameobject = new GameObject("HZ ad");
						gameobject.AddComponent("HeyZap");
						
						onActionUp();
						
						
					}
			}
					
			if(touch.phase == TouchPhase.Ended)
			{
				pausebutton.texture = pausebutton_tex[0];      	
			}
		}
	}
	}
	
	
	
	public void onActionUp(){
		if(PlayerPrefs.GetInt("Sound",1) == 1)
			this.audio.PlayOneShot(click);
		
		pauseMenu.active = true;
		// Once this object is inactive, its Update stops, so the button stays hidden until
		// something turns it back on.
		this.active = false;
		
		// A GameObject named "MAIN" must be active in the scene, because Find returns null
		// otherwise.
		GameObject.Find("MAIN").SendMessage("doPaoused",true);
	}
	
	

	
}
