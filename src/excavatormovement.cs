/*
 * Runs a tap-to-dig cycle for the excavator. A tap on the joystick collider toggles status, plays
 * "Take 001" and counts one pick. While status is true, Update swings excavatorbody out by a
 * growing step; when the swing ends it may raise the dumper's sand and clears status, which swings
 * the body back with a shrinking step. After the animation's length, SwitchVehicle re-arms the
 * joystick. Once Counter reaches the picks needed for this scene, it instead hands control to the
 * dumper through the main camera.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {

 public GameObject dumperArrow;

 /// <summary>
 /// Indexed by scene build index: scenes 0 to 2 need 0 picks and 3 to 17 need 1; a higher index
 /// throws IndexOutOfRangeException.
 /// </summary>
 private int[] picksPerLevel = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
 bool status;
 bool isjoystickup;
 float yamount;
 RaycastHit hit;
 RaycastHit hit2;
 public Camera hcamera;
 Ray ray;
 public GameObject excavatorinsand;
 public GameObject sandindumper;
 public GameObject excavatorbody;
 public GameObject joystick;
 public GameObject sandpar;
 public Sprite joyForward,joyReverse;
 public GameObject fillAgainTextMesh;
 Vector3 fillAgainTextMeshPos;
 public int howManyTimesPick;
 int Counter;
 bool dumped;
 bool isJoyStickPressed;

 void Start()
 {
	 if(sandpar)
	    sandpar.SetActive(false);
	 howManyTimesPick = picksPerLevel[Application.loadedLevel];
     fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
     yamount = 0;
     isjoystickup = true;
     dumped = false;
 }

 void Update ()
 {
     
     if (status == true) 
     {
         if (yamount <= .7f)
         {
           excavatorinsand.SetActive(true);
           // yamount grows by 0.005 per frame and is also the degrees turned that frame, so the
           // swing speeds up and ends after about 139 frames.
           yamount=yamount+.005f;
           if (yamount > .69) 
           {
               // Sand grows only from the second pick on, and dumped limits it to one 0.5 y-scale
               // step per swing.
               if (Counter > 1&&dumped==false)
               {
                   sandindumper.transform.localScale = new Vector3(sandindumper.transform.localScale.x, sandindumper.transform.localScale.y + 0.5f, sandindumper.transform.localScale.z);
                   dumped=true;
               }
               Debug.Log(yamount);
               status=false; 
               excavatorinsand.SetActive(false);
               sandindumper.SetActive(true);
           }
           excavatorbody.transform.Rotate(0,yamount,0);
         }
        
     } 
     if (status == false) 
     {
         // The return swing turns back by the shrinking yamount each frame, unwinding the outward
         // turn.
         if (yamount >= 0) 
         {
             yamount = yamount - .005f;
             excavatorbody.transform.Rotate(0, -yamount, 0);
         }
     }

     ray = hcamera.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
     {
         // isJoyStickPressed blocks further taps until SwitchVehicle clears it, so each animation
         // counts as exactly one pick.
         if (hit.collider.gameObject == joystick &&isJoyStickPressed==false)
         {
             fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
             fillAgainTextMesh.SetActive(false);
             Debug.Log("new " + hit.collider.gameObject.name);
             status = !status;
             hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                isjoystickup = !isjoystickup;
                isJoyStickPressed=true;
                animation.Play("Take 001");
                Counter++;
                // The animation length is passed as the coroutine's wait time.
                StartCoroutine("SwitchVehicle", animation["Take 001"].length);
             }
        }
	}

 IEnumerator SwitchVehicle(float t)
 {
     yield return new WaitForSeconds(t);
     isJoyStickPressed=false;
     joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
     // On the last required pick it shows the dumper arrow, hides the joystick and switches
     // vehicles; otherwise it shows the fill-again text for another pick.
     if (Counter == howManyTimesPick)
     {
        dumperArrow.SetActive(true);
        joystick.SetActive(false);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
        GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
        Debug.Log("Car Change");
        dumped = true;
    }
    else
    {
        fillAgainTextMesh.SetActive(true);

        dumped = false;
    }
 }
}
