// Stand-in for the Google Play billing plug-in: it asks no store and never pays; it prints the
// product asked for and that it was not paid, and grants nothing.
using UnityEngine;

public class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing: " + sku + " asked for, not paid");
	}
}
