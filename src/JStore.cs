/*
 * Starts a Google Play purchase for one of three products when a left mouse press lands on one of
 * three on-screen buttons, with a click sound first. Update polls for the press each frame and
 * hands the screen position to CheckBuyButtons, which tests each button's rect in turn. btn1, btn2
 * and btn3 map to allSkus entries 0, 1 and 2.
 */
using UnityEngine;

public class JStore : MonoBehaviour
{
    public AudioClip button;
    private GUITexture Store_Text;

    private GUITexture noads;
    private GUITexture unlockguns;
    private GUITexture unlockgunslevels;
    private GUITexture Exit_BT;

    private GUITexture Buy1;
    private GUITexture Buy2;
    private GUITexture Buy3;

    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;

    private bool onTimeclick;
    private bool mgamesclicked;

	public GameObject storeObj;
	
    private Vector3 Store_Textpos = new Vector3(0.4f, 0.85f, 2);
    private Vector3 noadspos = new Vector3(0.06f, 0.19f, 1);
    private Vector3 unlockgunspos = new Vector3(0.36f, 0.19f, 1);
    private Vector3 unlockgunslevelspos = new Vector3(0.66f, 0.19f, 1);
    private Vector3 Exit_BTpos = new Vector3(0, 0, 2);

    private Vector3 Buy1pos = new Vector3(0.11f, 0.15f, 1);
    private Vector3 Buy2pos = new Vector3(0.42f, 0.15f, 1);
    private Vector3 Buy3pos = new Vector3(0.71f, 0.15f, 1);

    void Start()
    {
        checkLocks();
    }

    void checkLocks()
    {

      
    }
    
    void Update()
    {
       

        // True only on the frame the press begins, so holding the button does not send repeated
        // purchase requests.
        if (Input.GetMouseButtonDown(0))
        {
            CheckBuyButtons(Input.mousePosition);
        }
    }


    /// <summary>
    /// The checks are separate ifs, so one press inside overlapping rects starts more than one
    /// purchase; allSkus needs at least three entries.
    /// </summary>
    void CheckBuyButtons(Vector2 position)
    {


        if (btn1.GetScreenRect().Contains(position))
        {
            ButtonSound();
            Debug.Log("Btn Click1");
            GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);
            onTimeclick = true;
        }
        if (btn2.GetScreenRect().Contains(position))
        {
            ButtonSound();
            Debug.Log("Btn Click2");
            GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[1]);
            onTimeclick = true;
            
        }
        if (btn3.GetScreenRect().Contains(position))
        {
            ButtonSound();
            Debug.Log("Btn Click3");
            GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[2]);
            onTimeclick = true;
        }

      
    }
    
    void ButtonSound()
    {
        // Assigning the clip before Play restarts the sound on each click.
        audio.clip = button;
         audio.Play();

    }
}
