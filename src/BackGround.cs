/*
 * Declares BackGround, a Sprite subclass that adds no members of its own.
 */
using UnityEngine;

public class BackGround : Sprite {
	}
