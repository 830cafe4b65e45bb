/*
 * Each frame casts five short rays from the vehicle: front, back, left and right up to 3 units,
 * and down up to 2 units. A hit tagged "Finish" turns the vehicle toward p1, shows p1 to p4, hides
 * gamecontrols and starts MissionSuccess. A hit on anything not tagged "Finish" or "destination"
 * and not named "heli_body" opens the failure dialog through GameDialogs on the main camera and
 * sets Time.timeScale to 0, unless vehicleReset is true. The static detect flag, reset in Start,
 * lets only the first MissionSuccess get past its check. That run waits 3 seconds, then shows the
 * success UI and MissionComplete, stores "LevelOpen", shows an interstitial ad and freezes time.
 */
using UnityEngine;
using System.Collections;

public class finalpoint : MonoBehaviour
{
    public GameObject explosion_Prefab;
    public GameObject gamecontrols;
    public GameObject dialogFail;
    public GameObject success;
    public GameObject p1,p2,p3,p4;
    public GameObject siren;
    /// <summary>
    /// Static, so the flag is shared by every finalpoint instance and by every MissionSuccess
    /// started from any ray.
    /// </summary>
    public static bool detect = true;

    public Vector3 frontoffSets;
    public Vector3 backoffSets;
    public Vector3 leftoffSets;
    public Vector3 rightoffSets;
    public Vector3 bottomoffSets;

    private Camera cam;
    private bool charbost;
    private bool charbost2;
    
    public AudioClip levelfailSound;
    public AudioClip levelCompleteSound;
    public bool vehicleReset;
    RaycastHit hitB;
    RaycastHit hitL;
    RaycastHit hitR;
    RaycastHit hitD;
    RaycastHit hitF;
    void Start()
    {
        // Plays whatever clip the attached AudioSource holds when the scene starts.
        audio.Play();
        detect = true;
        cam = GameObject.FindWithTag("MainCamera").camera;
        AudioListener.volume = 1;
        charbost = false;
        charbost2 = false;
    }

    void Update()
    {

        Vector3 forward = this.transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(this.transform.position+frontoffSets, forward, Color.red);
        // The offset is added in world space, while the direction follows the vehicle's rotation,
        // so the ray origin does not turn with the vehicle.
        if (Physics.Raycast(this.transform.position+frontoffSets, forward, out hitF, 3))
        {
            Debug.Log("name at front " + hitF.collider.name);
            Debug.Log("Tag at front " + hitF.collider.tag);
            if (hitF.collider.tag == "Finish")
            {
                Debug.Log("Finish");
                transform.LookAt(p1.transform);
                p1.SetActive(true);
                p2.SetActive(true);
                p3.SetActive(true);
                p4.SetActive(true);
                gamecontrols.SetActive(false);
                // Each frame the ray keeps hitting Finish starts MissionSuccess again; only the
                // first one goes on past its detect check.
                StartCoroutine(MissionSuccess());
            }
            if (hitF.collider.tag == "destination")
            {
                Debug.Log("Destination");
            }
            // Any other collider within range counts as a crash, so every obstacle, and anything
            // else the rays can reach, must carry one of these tags or that name to be ignored.
            if (hitF.collider.tag != "Finish" && hitF.collider.tag != "destination" && hitF.collider.name != "heli_body")
            {
                Debug.Log("Hit with: " + hitF.collider.name);
                // When vehicleReset is true, hits on other colliders are ignored and only Finish
                // hits act.
                if (!vehicleReset)
                {
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                    // Update keeps running at time scale 0, so the rays keep casting and
                    // Dia_Failed is called again on each frame the hit persists.
                    Time.timeScale = 0;
                }
            }
        }
        Vector3 back = this.transform.TransformDirection(Vector3.back);
        Debug.DrawRay(this.transform.position+backoffSets, back, Color.green);
        if (Physics.Raycast(this.transform.position+backoffSets, back, out hitB, 3))
        {
            Debug.Log("name at back " + hitB.collider.name);
            Debug.Log("Tag at back " + hitB.collider.tag);
            if (hitB.collider.tag == "Finish")
            {
                Debug.Log("Finish");
                transform.LookAt(p1.transform);
                p1.SetActive(true);
                p2.SetActive(true);
                p3.SetActive(true);
                p4.SetActive(true);
                gamecontrols.SetActive(false);
                StartCoroutine(MissionSuccess());
            }
            if (hitB.collider.tag == "destination")
            {
                Debug.Log("Destination");
            }
            if (hitB.collider.tag != "Finish" && hitB.collider.tag != "destination" && hitB.collider.name != "heli_body")
            {
                Debug.Log("Hit with: " + hitB.collider.name);
                if (!vehicleReset)
                {
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                    Time.timeScale = 0;
                }
            }
        }
        Vector3 left = this.transform.TransformDirection(Vector3.left);
        Debug.DrawRay(this.transform.position + leftoffSets, left, Color.white);
        if (Physics.Raycast(this.transform.position + leftoffSets, left, out hitL, 3))
        {
            Debug.Log("name at left " + hitL.collider.name);
            Debug.Log("Tag at left " + hitL.collider.tag);
            if (hitL.collider.tag == "Finish")
            {
                Debug.Log("Finish");
                transform.LookAt(p1.transform);
                p1.SetActive(true);
                p2.SetActive(true);
                p3.SetActive(true);
                p4.SetActive(true);
                gamecontrols.SetActive(false);
                StartCoroutine(MissionSuccess());
            }
            if (hitL.collider.tag == "destination")
            {
                Debug.Log("Destination");
            }
            if (hitL.collider.tag != "Finish" && hitL.collider.tag != "destination" && hitL.collider.name != "heli_body")
            {
                Debug.Log("Hit with: " + hitL.collider.name);
                if (!vehicleReset)
                {
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                    Time.timeScale = 0;
                }
            }
        }
        Vector3 right = this.transform.TransformDirection(Vector3.right);
        Debug.DrawRay(this.transform.position + rightoffSets, right, Color.red);
        if (Physics.Raycast(this.transform.position + rightoffSets, right, out hitR, 3))
        {
            Debug.Log("name at right " + hitR.collider.name);
            Debug.Log("Tag at right " + hitR.collider.tag);
            if (hitR.collider.tag == "Finish")
            {
                Debug.Log("Finish");
                transform.LookAt(p1.transform);
                p1.SetActive(true);
                p2.SetActive(true);
                p3.SetActive(true);
                p4.SetActive(true);
                gamecontrols.SetActive(false);
                StartCoroutine(MissionSuccess());
            }
            // The right ray has no "destination" log, but destination hits are still excluded from
            // failure.
            if (hitR.collider.tag != "Finish" && hitR.collider.tag != "destination" && hitR.collider.name != "heli_body")
            {
                Debug.Log("Hit with: " + hitR.collider.name);
                if (!vehicleReset)
                {
                    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                    Time.timeScale = 0;
                }
            }
        }
    Vector3 down = this.transform.TransformDirection(Vector3.down);
    Debug.DrawRay(this.transform.position + bottomoffSets, down, Color.red);
    // The down ray is shorter (2 units) and logs nothing.
    if (Physics.Raycast(this.transform.position + bottomoffSets, down, out hitD, 2))
    {
        if (hitD.collider.tag == "Finish")
        {
            transform.LookAt(p1.transform);
            p1.SetActive(true);
            p2.SetActive(true);
            p3.SetActive(true);
            p4.SetActive(true);
            gamecontrols.SetActive(false);
            StartCoroutine(MissionSuccess());
        }
        // The ground under the down ray falls in this check unless it is tagged or named as an
        // exception, or lies more than 2 units below the offset origin.
        if (hitD.collider.tag != "Finish" && hitD.collider.tag != "destination" && hitD.collider.name != "heli_body" )
        {
            if (!vehicleReset)
            {
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                Time.timeScale = 0;
            }
        }
    }
	
    // The Return key swaps the source's clip to levelfailSound, turns looping off and plays it at
    // full volume.
    if(Input.GetKeyDown("return")){
            this.transform.GetComponent<AudioSource>().clip = levelfailSound;
            this.transform.GetComponent<AudioSource>().loop = false;
            this.transform.GetComponent<AudioSource>().volume = 1;
            audio.Play();
        }
}
 

    

IEnumerator MissionSuccess()
    {
        if (!detect) yield break;
        detect = false;
        // WaitForSeconds uses scaled time, so if a crash sets Time.timeScale to 0 during these 3
        // seconds, the coroutine stays suspended.
        yield return new WaitForSeconds(3.0f);
        success.SetActive(true);
        GameObject.Find("uiCamera").GetComponent<MissionComplete>().enabled=true;
		GameObject.Find("uiCamera").GetComponent<MissionComplete>().isMissionTyping=false;
        audio.PlayOneShot(levelCompleteSound);
        // Keeps the highest scene index reached; for example, LevelOpen 2 with loaded scene 4
        // becomes 4, but LevelOpen 5 stays 5.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel);
        }
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Time.timeScale = 0;
    }
	
	
	public void levelfailed()
	{
	}
}
