using UnityEngine;

public class EventBroadcaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public delegate void EventAction();
    public static event EventAction GameOverMsg;
    public static event EventAction GameOverMsg2;

    public void GameOver()
    {
        // Raises the event with no subscriber check, so it throws when nothing has subscribed.
        GameOverMsg();
    }
    
    public void GameOverCollide()
    {
        // Same unchecked raise as GameOver, but for the collision listeners.
        GameOverMsg2();
    }
}
