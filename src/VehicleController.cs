using UnityEngine;

/// <summary>
/// Sits on the main camera and hands control from one vehicle to the next. vehicles holds the
/// level's driving scripts in the order that they are driven, the excavator's first.
/// </summary>
public class VehicleController : MonoBehaviour {

	public MonoBehaviour[] vehicles;
	int current;

	// Sent up from the main camera once the digging is done: the camera turns to the next vehicle.
	void ChangeTarget () {
		if (current + 1 < vehicles.Length)
			transform.LookAt(vehicles[current + 1].transform);
	}

	public void ChangeCar () {
		if (current + 1 < vehicles.Length) {
			current++;
			vehicles[current].enabled = true;
		}
	}
}
