using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public int angle = 0;
	// Use this for initialization
	void Start () {
	angle=0;
	}
	
	// Update is called once per frame
	void Update () {
	// Spins about Y at 10 degrees per second, independent of frame rate.
	transform.Rotate (0,Time.deltaTime *10,0);
	}
}
