/*
 * Spins the object about its local Z axis at 30 degrees per second.
 */
using UnityEngine;

public class VehicleRotate : MonoBehaviour 
{
	void Update () 
	{
		transform.Rotate(0f, 0f, 30f * Time.deltaTime);
	}
}
