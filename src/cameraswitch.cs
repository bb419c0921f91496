using UnityEngine;

public class cameraswitch : MonoBehaviour
{
	/// <summary>
	/// Distance of the last ride, written by the riding and read by LevelComplete.
	/// </summary>
	public static int distance;
}
