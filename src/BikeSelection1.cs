using UnityEngine;

public class BikeSelection1 : MonoBehaviour
{
	/// <summary>
	/// Indexed by bike, 0 to 4. The first bike costs nothing.
	/// </summary>
	public static int [] playerprice = {0,30000,40000,50000,60000};
	
	/// <summary>
	/// All bikes start marked as bought.
	/// </summary>
	public static int player1buyed=1;
	public static int player2buyed=1;
	public static int player3buyed=1;
	public static int player4buyed=1;
	public static int player5buyed=1;
	
	GUITexture left;
	GUITexture right;
	
	// Use this for initialization
	void Start () {
		
		left=GUIUtils.FindAndFit("left");
		right=GUIUtils.FindAndFit("right");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
