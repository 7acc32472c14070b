/*
 * Lists three main-menu button kinds: play, home and more.
 */
using UnityEngine;

public enum MainMenuBtn
{
	PLAY,
	HOME,
	MORE
}
