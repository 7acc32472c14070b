/*
 * Starts or stops the attached AudioSource's playback through two parameterless methods.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	
	void GameMusicOn(){
		this.audio.Play();
	}
	
	void GameMusicOff(){
		this.audio.Stop ();
	}
}
