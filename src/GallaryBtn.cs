/*
 * Names three gallery button kinds: play, rate and more.
 */
using UnityEngine;

public enum GallaryBtn
{
	PLAY,
	RATE,
	MORE
}
