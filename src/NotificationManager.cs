using UnityEngine;

/// <summary>
/// Holds per-platform device IDs set in the inspector; it has no behaviour of its own.
/// </summary>
public class NotificationManager : MonoBehaviour {

	public string androidDeviceID;
	public string iosDeviceID;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
