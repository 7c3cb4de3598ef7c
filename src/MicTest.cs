using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test script whose UI actions start and stop microphone recording.
/// </summary>
public class MicTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void StartRecord ()
	{
        MicrophoneManager.Instance.StartRecord();
	}

	public void StopRecord ()
	{
		MicrophoneManager.Instance.StopRecord();
		// Runs after StopRecord, so the saved clip is the finished recording.
		MicrophoneManager.Instance.Save("wav","aa.wav");
	}
}
