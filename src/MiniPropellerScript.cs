/*
 * Holds a tail rotor at the offset (0, -3, 13) in its parent's frame and spins it about its own x
 * axis. Each Update rotates the offset by the parent's Euler angles and adds the parent's
 * position. It then sets the rotation from a fixed 90 degree z tilt, the parent's angles and a
 * growing spin angle.
 */
using UnityEngine;

public class MiniPropellerScript : MonoBehaviour {
	
    private float distanceBack = 5;
    private Vector3 rotationRequired = new Vector3(0, 0, 90);
    private Vector3 xRotationIncr = new Vector3(10, 0, 0);
    private Vector3 tailOffset = new Vector3(0, -3, 13);
    private Vector3 rotationCalculated;
    private Vector3 xRotationCalculated = Vector3.zero;
    private Vector3 tempCalcPosition;

	void Awake () 
    {
        
	}
	

	void Update () 
    {
        // The pivot is zero, so this is the offset rotated by the parent's orientation; a parent
        // turned 90 degrees about y turns (0, -3, 13) into (13, -3, 0).
        tempCalcPosition = RotatePointAroundPivot(tailOffset, Vector3.zero, transform.parent.transform.eulerAngles);
        tempCalcPosition += transform.parent.transform.position;
        transform.position = tempCalcPosition;

        // Adds 10 degrees a frame, so spin speed follows the frame rate; the angle keeps growing.
        xRotationCalculated = xRotationCalculated + xRotationIncr;

        rotationCalculated = rotationRequired + transform.parent.transform.eulerAngles + xRotationCalculated;
        transform.rotation = Quaternion.Euler(rotationCalculated);
	}

    Vector3 RotatePointAroundPivot(Vector3 firstPoint, Vector3 pivot, Vector3 angle)
    {
        Vector3 dir = firstPoint - pivot; // get point direction relative to pivot
        dir = Quaternion.Euler(angle) * dir; // rotate it
        firstPoint = dir + pivot; // calculate rotated point

        return firstPoint;
    }

    void OnGUI()
    {

    }
}
