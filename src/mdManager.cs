using System;

using UnityEngine;

[Serializable]
public class mdManager : MonoBehaviour
{
	// "bought1OO" when the player has bought the game; unpaid until then.
	public static string BOUGHT;
}
