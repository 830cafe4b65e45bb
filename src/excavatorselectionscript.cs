/*
 * Lets the player pick between two vehicles: exnumber 1 is free and exnumber 2 is the red truck at
 * 5000. Every frame Update stores the choice, shows the matching model, bar and price, and handles
 * a tap by the name of the collider hit. Taps on "left" and "right" step exnumber within 1 to 2. A
 * tap on "buy" spends saved Cash and sets "redtruckstatus" to 1. A tap on "select" loads the next
 * scene only when the chosen vehicle is free or owned.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {

 Ray ray;
 RaycastHit hit;
 int exnumber;
 public TextMesh price;
 public TextMesh cash;
 public GameObject red;
 public GameObject yellow;
 public GameObject buy;
 public GameObject cashdialog;
 public GameObject Okbutton;
 public GameObject yelowbusbar;
 public GameObject whitebusbar;

 // Use this for initialization
 void Start () {
     exnumber = 1;
     Debug.Log(PlayerPrefs.GetInt("Cash"));
 cash.text = PlayerPrefs.GetInt("Cash")+"$";
 }
 
 // Update is called once per frame
 void Update () {
     // Stored zero-based, so exnumber 1 saves "choice" 0 and exnumber 2 saves 1.
     PlayerPrefs.SetInt("choice", exnumber-1);
     Debug.Log("update");
     if (exnumber == 1) {
         buy.SetActive(false);
		 buy.SetActive(false);
         yellow.SetActive(true);
         yelowbusbar.SetActive(true);
         whitebusbar.SetActive(false);
         red.SetActive(false);
         price.text = "0$";
     }
     else if (exnumber == 2) {
         yellow.SetActive(false);
         yelowbusbar.SetActive(false);
         red.SetActive(true);
         whitebusbar.SetActive(true);
         price.text = "5000$";
         // The buy button is only activated while "redtruckstatus" is 0, meaning the truck is not
         // yet owned.
         if (PlayerPrefs.GetInt("redtruckstatus")==0)
         {
             buy.SetActive(true);
         }
     }
    
       ray=Camera.main.ScreenPointToRay(Input.mousePosition);
     if(Physics.Raycast(ray,out hit)){
     if(Input.GetMouseButtonDown(0)){
         Debug.Log(hit.collider.name);
            if (hit.collider.name == "left") {
                Debug.Log("left click");

             // A "left" tap moves to the next vehicle and a "right" tap to the previous one, both
             // clamped to the range 1 to 2.
             if (exnumber<2) {
                 exnumber++;
             }
            }
         if (hit.collider.name=="right") {
         cashdialog.SetActive(false);
                if (exnumber > 1) {
                    Debug.Log("left click");
                 exnumber--;
                }
            }
            if (hit.collider.name == "select") {
         cashdialog.SetActive(false);
                // With the truck chosen but not bought, a "select" tap does nothing.
                if (exnumber > 1) {
                    if (exnumber == 2 && PlayerPrefs.GetInt("redtruckstatus") == 1) {
                        Application.LoadLevel(Application.loadedLevel + 1);
               }
                }
                else {

                   Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
            if (hit.collider.name == "okbutton") {
                Debug.Log("clickitok");
                cashdialog.SetActive(false);
         }
         if (hit.collider.name == "buy" && exnumber > 1)
         {
             if (exnumber == 2 && PlayerPrefs.GetInt("redtruckstatus")==0)
             {
                 // For example, Cash 6200 becomes 1200 and the truck is owned; with less than
                 // 5000, the cash dialog opens instead.
                 if (PlayerPrefs.GetInt("Cash") >= 5000)
                 {
                     PlayerPrefs.SetInt("redtruckstatus", 1);
                     PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 5000);
                     cash.text = PlayerPrefs.GetInt("Cash") + "$";
                 }
                 else
                 {
             cashdialog.SetActive(true);
                 }
            }
        }
        }
    }
}
}
