using UnityEngine;

/// <summary>
/// Holds the point a black bomb pulls enemies toward, set when the bomb bursts.
/// </summary>
public class PlayerMovementMaster : MonoBehaviour {
	
	public static Vector3 BlackbombSuckingPoint;
}
