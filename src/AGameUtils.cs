/*
 * Opens a feedback mail, with only its subject filled in, through Application.OpenURL.
 */
using UnityEngine;

public static class AGameUtils {

	public static void SendFeedbackMail () {
		Application.OpenURL("mailto:?subject=Feedback");
	}
}
