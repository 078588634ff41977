/*
 * Holds a reference to an indicator object and has no behaviour of its own.
 */
using UnityEngine;

public class NosIndication : MonoBehaviour 
{
	public GameObject nosIndicator;

}
