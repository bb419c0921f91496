// Stand-in for the phone's native alert: it prints that the alert shows.
using UnityEngine;

public class NativeAlertExample
{
	/// <summary>
	/// Visits to level selection since the alert last showed.
	/// </summary>
	public static int levelshowtimes;

	public static void ShowAlert1()
	{
		Debug.Log("Native alert shows");
	}
}
