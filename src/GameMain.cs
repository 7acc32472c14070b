using UnityEngine;

/// <summary>
/// Sits on the City scenes' "MAIN" object, which the pause button and the pause menu send "doPaoused".
/// </summary>
public class GameMain : MonoBehaviour {
	
	void doPaoused(bool paused){
		// A paused game stops the game clock, and resuming runs it again.
		Time.timeScale = paused ? 0 : 1;
	}
}
