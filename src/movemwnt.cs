using UnityEngine;

public class movemwnt : MonoBehaviour {
public Transform Target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  // A fixed step of 18 units per second. MoveTowards never overshoots the target.
	  transform.position = Vector3.MoveTowards(transform.position,Target.position, 18 * Time.deltaTime);
	}
}
