/*
 * Hands a fixed subject and text to another Android app by building a plain-text ACTION_SEND
 * intent through Unity's Java bridge and starting it from the player's current activity.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour {

	public static string subject = "Racing In Taxi";
	public static string body = "https://play.google.com/store/apps/details?id=com.example.taxi + Racing In Taxi";
	
	
	public static void shareText() {
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		// Intent setters return the intent itself, hence Call<AndroidJavaObject>; the returned
		// objects are not used.
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}
}
