/*
 * A Cars-tagged object entering this trigger stores LevelCanvas 1, the failed-panel flag GameOver
 * reads, and saves the time text parsed as an integer.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
	public UnityEngine.UI.Text time;
	GameObject explosion;
	Rigidbody rigidBody;
	GameObject[] clone;

	// Use this for initialization
	void Start()
	{
		explosion = GameObject.FindGameObjectWithTag("Explosion");
	}

	public void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "Cars")
		{
			PlayerPrefs.SetInt("LevelCanvas", 1);
			PlayerPrefs.SetInt("Time", int.Parse(time.text));
		}
	}

}
