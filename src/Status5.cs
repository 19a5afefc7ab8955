using UnityEngine;

/// <summary>
/// Kill count of the level being played: the 3D play raises it, the level controllers read and reset it.
/// </summary>
public class Status5 : MonoBehaviour {
	public static int died;
}
