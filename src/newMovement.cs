using UnityEngine;

public class newMovement : MonoBehaviour {

	public Transform Target;
	
// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
      // 5 units per second, facing the target. If the positions become equal, LookAt has no
      // direction to face.
      transform.position = Vector3.MoveTowards(transform.position,Target.position, 5 * Time.deltaTime);
      transform.LookAt(Target);
	
}
}
