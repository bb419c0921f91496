using UnityEngine;

public class loadatate : MonoBehaviour
{
	/// <summary>
	/// Money of the ride, counted by the riding; LevelComplete adds it to the score and resets it.
	/// </summary>
	public static int Moneyindex;
}
