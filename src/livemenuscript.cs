using UnityEngine;

/// <summary>
/// Orbits the camera for the menu: it looks at the target raised by y, then moves sideways by
/// translateX each frame.
/// </summary>
public class livemenuscript : MonoBehaviour {

	public float translateX;
	public float rotateX;
	public GameObject target;
    public float y;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.LookAt(new Vector3(target.transform.position.x,target.transform.position.y+y,target.transform.position.z));
	// Moves in local space after LookAt, so the sideways step circles the target. The speed
	// depends on frame rate.
	this.transform.Translate(translateX,0,0);
	}
}
