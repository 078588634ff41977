/*
 * Handles a car's airborne scoring and its trigger reactions. Each frame RotateBalance casts a ray
 * down the car's local up axis. While that hit is over 3 units away, time runs at scale 1 and
 * carController is enabled, it counts one air-time point, shows it, stores the banked total under
 * AirTime and lets M/B or the on-screen buttons pitch the car. The pointer handlers only set the
 * flags that loop reads. Boost-tagged triggers overwrite the rigidbody velocity and show the
 * particle object for 2 seconds; bomb triggers disable carController, spawn an explosion, throw
 * the car up and load GameOver 2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarFixedAngle : MonoBehaviour
{
	float x;
	public bool isClockWisePressed;
	public bool isAntiClockWisePressed;
	public float speed;
	Rigidbody rigidBody;
	RCC_CarControllerV3 carController;
	public UnityEngine.UI.Text airTxt;
	public UnityEngine.UI.Text airTextFinish;
	/// <summary>
	/// Static, so every instance shares one counter; Start zeroes it, so each scene load counts
	/// from 0.
	/// </summary>
	static int airTime;
	public Vector3 forwardBoost;
	public Vector3 upBoost;
	static int saveTime;
	public GameObject particlePosition;
	private GameObject explosion;
	RaycastHit hit;
	public bool rotated;
	bool isTrigger;

	// Use this for initialization
	void Start()
	{
		// Needs an active object tagged Explosion when Start runs, because the tag search skips
		// inactive objects; the bomb triggers clone this object.
		explosion = GameObject.FindGameObjectWithTag("Explosion");
		carController = GetComponent<RCC_CarControllerV3>();
		airTime = 0;
		rigidBody = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update ()
	{
		RotateBalance();
		YPosRestrict();
	}

	public void OnPointerUpClockWise()
	{
		isClockWisePressed = false;
	}

	public void OnPointerDownClockWise()
	{
		isClockWisePressed = true;
	}

	public void OnPointerUpAntiClockWise()
	{
		isAntiClockWisePressed = false;
	}

	public void OnPointerDownAntiClockWise()
	{
		isAntiClockWisePressed = true;
	}

	void RestrictRotation()
	{
		if (transform.rotation.y < 0)
		{
		    Mathf.Lerp(transform.rotation.y, 0f, 10f * Time.fixedDeltaTime);
		}

		if (transform.rotation.y > 0)
		{
			Mathf.Lerp(transform.rotation.y, 0f, 10f * Time.fixedDeltaTime);
		}
	}

	void RotateBalance()
	{
		Vector3 up = transform.TransformDirection(Vector3.up);

		if (transform.rotation.y > 3f || transform.rotation.y < -3f)
		{
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, 0, 0));
		}

		if (Physics.Raycast(transform.position, -up, out hit))
		{

			// LevelPause's timeScale of 0.003 and a bomb's disabling of carController both stop
			// counting and pitch control here.
			if (Time.timeScale == 1 && carController.enabled)
			{
				if (hit.distance > 3f)
				{
					airTxt.gameObject.SetActive(true);
					// Post-increment, so earned is the count before this frame; one point per
					// rendered frame, so earnings depend on frame rate.
					int earned = airTime++;
					airTxt.text = earned.ToString();
					// AirTime is the banked total plus this run, e.g. banked 500 and earned 40 give
					// 540; GameOver later copies it into RealAirTime.
					saveTime = PlayerPrefs.GetInt("RealAirTime");   
					PlayerPrefs.SetInt("AirTime", saveTime + earned);

					if (Input.GetKey(KeyCode.M) || isClockWisePressed)
					{
						// Rotates about local X by speed degrees per second; speed 90 over a 0.02
						// s frame turns 1.8 degrees. Holding both inputs makes the two turns
						// cancel out.
						transform.Rotate(speed * Time.deltaTime, 0, 0);
					}

					if (Input.GetKey(KeyCode.B) || isAntiClockWisePressed)
					{
						transform.Rotate(-speed * Time.deltaTime, 0, 0);
					}
				}

				else
				{
					rotated = true;
					airTxt.gameObject.SetActive(false);
				}
			}
		}
	}

	void YPosRestrict()
	{
		RaycastHit hit;
		Vector3 right = transform.TransformDirection(Vector3.right);

		if (Physics.Raycast(transform.position, -right, out hit))
		{
			if (hit.collider.gameObject.tag == "Player")
			{
			}
		}

		if (Physics.Raycast(transform.position, right, out hit))
		{
			if (hit.collider.gameObject.tag == "Player")
			{
			}
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "ForwardBoost")
		{
			// Assigning velocity replaces the car's current motion rather than adding to it.
			rigidBody.velocity = forwardBoost;
			particlePosition.SetActive(true);
			StartCoroutine(Disable());
		}

		if (coll.gameObject.tag == "UpBoost")
		{
			rigidBody.velocity = upBoost;
			particlePosition.SetActive(true);
			StartCoroutine(Disable());
		}

		if (coll.gameObject.tag == "Boost")
		{
			// This writes into the upBoost field itself, so after one Boost trigger every later
			// UpBoost trigger also uses y 28 and z 10.
			upBoost.y = 28f;
			upBoost.z = 10f;
			rigidBody.velocity = upBoost;
			particlePosition.SetActive(true);
			StartCoroutine(Disable());

		}

		if (coll.gameObject.tag == "SpecialBoost")
		{
			rigidBody.velocity = new Vector3(0f, 0f, 40f);
			particlePosition.SetActive(true);
			StartCoroutine(Disable());
		}

		if (coll.gameObject.tag == "BomB")
		{
			carController.enabled = false;
			GameObject explo = Instantiate(explosion, coll.gameObject.transform.position, Quaternion.identity);
			// BomB removes the trigger's parent object, while BomBA removes only the trigger
			// object.
			Destroy(coll.gameObject.transform.parent.gameObject);
			isTrigger = true;
			rigidBody.velocity = new Vector3(0f, 20f, 0f);
			StartCoroutine(Explosion());
			// The clone is destroyed after 1.5 s, before Explosion loads GameOver at 2 s.
			Destroy(explo, 1.5f);
		}

		if (coll.gameObject.tag == "BomBA")
		{
			carController.enabled = false;
			GameObject explo = Instantiate(explosion, coll.gameObject.transform.position, Quaternion.identity);
			Destroy(coll.gameObject);
			isTrigger = true;
			rigidBody.velocity = new Vector3(0f, 20f, 0f);
			StartCoroutine(Explosion());
			Destroy(explo, 1.5f);
		}
	}

	IEnumerator Disable()
	{
		yield return new WaitForSeconds(2f);
		particlePosition.SetActive(false);
	}
	IEnumerator Explosion()
	{
		yield return new WaitForSeconds(2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
	}
}
