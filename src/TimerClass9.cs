using UnityEngine;

/// <summary>
/// Restart flag and countdown of the level in scene 10, read and cleared by Score.
/// </summary>
public class TimerClass9 : MonoBehaviour {
	public static bool levelRestart;
	public static float myTimer;
}
