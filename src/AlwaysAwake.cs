using UnityEngine;

public class AlwaysAwake : MonoBehaviour {

  /// <summary>
  /// Function called for initialization.
  /// </summary>
  void Awake () 
  {
    // Caps the frame rate at 30 and keeps the screen from sleeping.
    Application.targetFrameRate = 30;
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
  }
}
