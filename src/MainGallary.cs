/*
 * Runs a level-select carousel with one instance per arrow button, set to LEVEL_NEXT or
 * LEVEL_PREV. Each press moves the static cur_level, shows that level's picture and checks its
 * "level_N" PlayerPrefs flag. An unlocked level shows its own time limit. A locked level shows the
 * lock and the previous level's limit. Start seeds the unlock flag and the time limits and resets
 * the shared statics. Presses come from touch release on Android and iOS and from mouse events on
 * other platforms.
 */
using UnityEngine;

public enum LEVEL_GALLARY{
	LEVEL_NEXT,
	LEVEL_PREV
}

public class MainGallary : MonoBehaviour {
	
	public LEVEL_GALLARY levelgallary= LEVEL_GALLARY.LEVEL_NEXT;
	
	public GUITexture level_gallery;
	public Texture2D[] level_tex;
	public Texture2D[] level_tex2d;
	public GUITexture level_texture;
	public GUITexture lock_texture;
	public AudioClip Sound;
	
	/// <summary>
	/// This is static so the next and previous buttons move one shared index. Each instance's Start
	/// sets it back to 0.
	/// </summary>
	static public int cur_level=0;
	static public int lvlno=0;
	
	private int level_time=0;
	/// <summary>
	/// Set to -1 in Start. It goes up when stepping forward onto a locked level and down when
	/// stepping back onto one.
	/// </summary>
	static public int prevlevel=0;
	public GUIText unlockleveltext;
	
	 string text = "";
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("level_"+0, 1); // first level always available
		cur_level = 0;
        lock_texture.active = false;
			
			
	
		// Time limits are in seconds and are rewritten on every Start. Levels past 3 have no key,
		// so GetInt returns 0 for them.
		PlayerPrefs.SetInt("lvlTIME_"+0,60); 
		PlayerPrefs.SetInt("lvlTIME_"+1,100); 
		PlayerPrefs.SetInt("lvlTIME_"+2,100); 
		PlayerPrefs.SetInt("lvlTIME_"+3,150);
	
		 level_time = PlayerPrefs.GetInt("lvlTIME_"+cur_level);
		 // Formats seconds as mm:ss, so 100 becomes "01:40" and 60 becomes "01:00".
		 text = (level_time/60).ToString("00")+":"+(level_time%60).ToString("00");
		 unlockleveltext.text= "Complete Task in: "+ text;
		prevlevel = -1;
	}
	
	// Update is called once per frame
	void Update () {
		
	if(Input.touchCount>0)
	{
		foreach(Touch touch in Input.touches)
		{
			
            if(touch.phase == TouchPhase.Began)
			{
					if(level_texture.HitTest(touch.position))
					{
						level_texture.texture = level_tex2d[1];  
						
					}
			}
					
			if(touch.phase == TouchPhase.Ended)
			{
				// The press texture is always cleared, but the action runs only if the finger is
				// still over the button, so sliding off cancels the press.
				level_texture.texture = level_tex2d[0];     
				
				if(level_texture.HitTest(touch.position))
				{
					
				buttonAction();	
				}
				
			}
		}
	}
	}
	
	void OnMouseEnter () {
		
		if(!IsMobile ())
		{
		this.audio.PlayOneShot(Sound, 1);
		level_texture.texture = level_tex2d[1];  
		
		}
	}
	
	void OnMouseExit () {
		
		if(!IsMobile ())
		level_texture.texture = level_tex2d[0]; 
	}
	
	void OnMouseUp () {
		
		
		if(!IsMobile())
		buttonAction();
	}
	
	
	public void buttonAction(){
		
			switch(levelgallary){
			
			case LEVEL_GALLARY.LEVEL_NEXT:
			
				
				// Stops at the last picture. With four textures, cur_level can go no higher than
				// 3.
				if(cur_level < level_tex.Length-1)
				{
				cur_level++;
				level_gallery.texture = level_tex[cur_level];
				Debug.Log("cur_level"+cur_level);
				
				if(PlayerPrefs.GetInt("level_"+cur_level) ==1){
						lock_texture.active = false;
						
						level_time = PlayerPrefs.GetInt("lvlTIME_"+cur_level);
						text = (level_time/60).ToString("00")+":"+(level_time%60).ToString("00");
						unlockleveltext.text= "Complete Task in: "+ text;
					}else{
						prevlevel++;
						// cur_level is at least 1 after the increment, so cur_level-1 is a valid
						// level. The lock message shows the limit of the level that must be
						// finished first.
						level_time = PlayerPrefs.GetInt("lvlTIME_"+(cur_level-1));
						text = (level_time/60).ToString("00")+":"+(level_time%60).ToString("00");
						unlockleveltext.text= "Complete Previous Level in: "+ text;
						lock_texture.active = true;
					}
					
				}
				break;
			
			case LEVEL_GALLARY.LEVEL_PREV:

				// Stops at level 0, so the index never goes negative.
				if(cur_level > 0){	
						
					cur_level--;
					level_gallery.texture = level_tex[cur_level];
					Debug.Log("cur_level"+cur_level);
					
					if(PlayerPrefs.GetInt("level_"+cur_level) ==1){
						lock_texture.active = false;
						
						level_time = PlayerPrefs.GetInt("lvlTIME_"+cur_level);
						text = (level_time/60).ToString("00")+":"+(level_time%60).ToString("00");
						unlockleveltext.text= "Complete Task in: "+ text;
					}else{
						prevlevel--;
						// Start always unlocks level 0, so this branch runs only when cur_level is
						// 1 or more after the decrement.
						level_time = PlayerPrefs.GetInt("lvlTIME_"+(cur_level-1));
						text = (level_time/60).ToString("00")+":"+(level_time%60).ToString("00");
						unlockleveltext.text= "Complete Previous Level in: "+ text;
						lock_texture.active = true;
					}
				}
			
				
				break;	
			
		
			}
		
	}
	
	/// <summary>
	/// Returns true only on the Android and iPhone players. The mouse callbacks use it so that only
	/// the touch path acts on phones.
	/// </summary>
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
