/*
 * Lists the pause menu button kinds: resume, replay and main menu.
 */
using UnityEngine;

public enum pouseBtn
{
	resume,
	replay,
	mainMenu
}
