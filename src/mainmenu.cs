/*
 * Runs the main menu. Awake creates a banner and preloads three interstitials, and Start shows the
 * banner. Start also shows the end-of-game interstitial when the static isBackToMainMenu flag says
 * play was started before. Update shows the exit interstitial on Escape and, on Android, swaps the
 * menu buttons for an exit dialog. It also handles taps by the name or object of the collider hit.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	public GameObject dialogexit;
	public GameObject fb; 
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes, no;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	/// <summary>
	/// Static, so once Play sets it, it stays true on every later load of this menu in the session.
	/// </summary>
	public static bool isBackToMainMenu = false;
    
	private static bool gamestartcheck = false;
	
	void Awake(){
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId);
	}
	void Start(){
		
		if(isBackToMainMenu)
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

		MoPubAds.showBanner();
		
	}
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
             // Only Android swaps in the exit dialog; on other platforms Escape just shows the
             // exit ad.
             if (Application.platform == RuntimePlatform.Android)
            { //quit
                
			// The dialog opens only while the play button is visible, so pressing Escape with the
			// dialog already up leaves it as it is.
			if(play.activeSelf){
             dialogexit.SetActive(true);
             
			}
             play.SetActive(false);
             fb.SetActive(false);
             moreapps.SetActive(false);

            }
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(hit.collider.name);
                if (hit.collider.name == "play")
                {
                    isBackToMainMenu = true;
                    hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
                    StartCoroutine(changecolor(hit.collider.gameObject));
                    // Scene 1 is loaded by build index.
                    Application.LoadLevel(1);
                }
                if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
                {
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
                }
                if (hit.collider.name == "feedback")
                {
                    AGameUtils.SendFeedbackMail();
                }
                if (hit.collider.gameObject == yes)
                {
                    Application.Quit();
                }
                // "no" closes the dialog and restores the three buttons that Escape hid.
                if (hit.collider.gameObject == no)
                {
                    Debug.Log("quit");
                    dialogexit.SetActive(false);
                    fb.SetActive(true);
                    play.SetActive(true);
                    moreapps.SetActive(true);
                }
            }
        }

    }
	/// <summary>
	/// Restores the tapped sprite to white 0.2 seconds after it was greyed.
	/// </summary>
	IEnumerator changecolor(GameObject gob)
	{
	yield return new WaitForSeconds(.2f);
	gob.GetComponent<SpriteRenderer>().color=Color.white;
	}
}
