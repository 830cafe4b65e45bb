using UnityEngine;

/// <summary>
/// The level's dialogs, on the main camera.
/// </summary>
public class GameDialogs : MonoBehaviour {

	public GameObject dialogFail;

	public void Dia_Failed () {
		dialogFail.SetActive(true);
	}
}
