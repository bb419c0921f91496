using UnityEngine;

public class DaldaLorInApps : MonoBehaviour
{
	public static DaldaLorInApps Instance;
	
	/// <summary>
	/// The store's products from left to right, bought by JStore's buttons 1 to 3.
	/// </summary>
	public string[] allSkus = {"noads", "unlockguns", "unlockgunslevels"};
	
	void Awake()
	{
		Instance = this;
	}
}
