using UnityEngine;

/// <summary>
/// On the uiCamera, disabled until finalpoint's MissionSuccess enables it.
/// </summary>
public class MissionComplete : MonoBehaviour {

	public bool isMissionTyping;
}
