/*
 * Runs a sound toggle that uses the lowercase "sound" key and the static is_Sound_On, which every
 * instance shares. Start marks sound on for the first run and reads the stored value after that.
 * Touch toggles at touch begin in Update, and OnMouseUp toggles on desktop. Hovering refreshes the
 * icon and clicks when on. Only element 0 of each texture array is used.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour {
	
	public GUITexture menuSound;
	public Texture2D[] Sound_tex_on;
	public Texture2D[] Sound_tex_off;
	
	static public bool is_Sound_On = false;
	
	
	public AudioClip click;
	static public bool is_touch_on_btn = false;
	
	// Use this for initialization
	void Start () {
		
		// GetInt returns 0 for a missing key, so a missing flag means the first run, which sets
		// sound on.
		if(PlayerPrefs.GetInt("is_first_sound") == 0)
		{
			PlayerPrefs.SetInt("is_first_sound", 1);
			PlayerPrefs.SetInt("sound", 1);
			is_Sound_On = true;
		}
		
		if(PlayerPrefs.GetInt("sound") == 1){
			is_Sound_On = true;
		}else{
			is_Sound_On = false;
		}
		
		if(is_Sound_On){
			
		Debug.Log("sound on");
		menuSound.texture = Sound_tex_on[0];
		
		}else{
		Debug.Log("sound on");
		menuSound.texture = Sound_tex_off[0];
		
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)
		{
			foreach(Touch touch in Input.touches)
			{
					
			// The toggle happens as the finger goes down, so each new touch on the button flips
			// the state exactly once.
			if(touch.phase == TouchPhase.Began)
				if(menuSound.HitTest(touch.position))
				{
					if(is_Sound_On == true)
						{
							is_Sound_On = false;
							
							Debug.Log("sound off selector");
							
							menuSound.texture = Sound_tex_off[0];
							
							PlayerPrefs.SetInt("sound",0);
						}
						else
						{
							
							is_Sound_On = true;
							
							menuSound.texture = Sound_tex_on[0];
							
							PlayerPrefs.SetInt("sound",1);
						}
				}
		}
		}
	}
	
	void OnMouseEnter () {		
		
		if(is_Sound_On)
		{
		Debug.Log("sound on selector");
		menuSound.texture = Sound_tex_on[0];
		
		}else
		{
		Debug.Log("sound off selector");
		menuSound.texture = Sound_tex_off[0];
		}
			
		if(is_Sound_On){			
		this.audio.PlayOneShot(click);
		}
	}
	
	void OnMouseExit () {
		
					if(is_Sound_On)
					{
					Debug.Log("sound on selector");
					menuSound.texture = Sound_tex_on[0];
					}else
					{
					Debug.Log("sound off selector");
					menuSound.texture = Sound_tex_off[0];
					}
	}
	
	void OnMouseUp () {
		
		// The mobile check keeps phones on the touch path in Update, so mouse callbacks there do
		// not flip the state a second time.
		if(IsMobile() == false)
		if(is_Sound_On)
						{
							is_Sound_On = false;
							
								menuSound.texture = Sound_tex_off[0];
							
							// The click plays only when switching off, while hovering clicks only
							// when sound is on.
							this.audio.PlayOneShot(click);
							
							PlayerPrefs.SetInt("sound",0);
						}
						else
						{
							is_Sound_On = true;
								
							menuSound.texture = Sound_tex_on[0];
							
							PlayerPrefs.SetInt("sound",1);
						}
		}
		
		public bool IsMobile()
	{
		bool x = false;
		if(Application.platform == RuntimePlatform.Android)
		 		x =  true;
			if(Application.platform == RuntimePlatform.IPhonePlayer)
		 		x =  true;
		 return x;
	}
	
	}
