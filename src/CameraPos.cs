/*
 * Makes the camera follow the vehicle whose index is stored in PlayerPrefs, holding a per-axis
 * offset from it and aiming at it. A ray cast down the camera's own up axis measures its height
 * over objects tagged Ground. The offsets ease toward one preset pose below 1.5 and toward another
 * above 6, and stay put in between.
 */
using UnityEngine;

public class CameraPos : MonoBehaviour {

    public Transform[] Carr;
    public float x_OffSet;
    public float y_OffSet;
    public float z_OffSet;


    Vector3 pos;
    Transform target;

    public float cameraSpeed;
	// Use this for initialization
	void Start () {

        // Index into Carr; a missing key returns 0, selecting the first entry.
        int selectedVehicle = PlayerPrefs.GetInt("SlectedVehicle");
        pos = transform.position;

        for (int i = 0; i < Carr.Length; i++)

        {

            if (i == selectedVehicle)

                target = Carr[i];

        }

    }
	
	/// <summary>
	/// Runs after all Update calls, so the camera uses the vehicle's final position for this frame.
	/// </summary>
	void LateUpdate () {

        pos.x = target.transform.position.x + x_OffSet;
        pos.y = target.transform.position.y + y_OffSet;
        pos.z = target.transform.position.z + z_OffSet;

        transform.position = pos;


        transform.LookAt(target);
        Vector3 up = transform.TransformDirection(Vector3.up);
        RaycastHit hit;

        if (Physics.Raycast(transform.position, -up, out hit))
        {

            Debug.DrawRay(transform.position, -up * hit.distance, Color.red);

            if (hit.collider.gameObject.tag == "Ground")
            {
                Debug.DrawRay(transform.position, -up * hit.distance, Color.cyan);
                if (hit.distance < 1.5f)
                    {
                        Debug.DrawRay(transform.position, -up * hit.distance, Color.green);
                        // Each frame covers a fraction t = cameraSpeed * smoothDeltaTime of the
                        // remaining gap; with speed 2 at 0.02 s, t = 0.04, so an offset of 0 moves
                        // to about 1.04 toward 25.9.
                        x_OffSet = Mathf.Lerp(x_OffSet, 25.9f, cameraSpeed * Time.smoothDeltaTime);
                        y_OffSet = Mathf.Lerp(y_OffSet, 20.7f, cameraSpeed * Time.smoothDeltaTime);
                        z_OffSet = Mathf.Lerp(z_OffSet, 0.18f, cameraSpeed * Time.smoothDeltaTime);
                    }

                if (hit.distance > 6f)
                    {
                        Debug.DrawRay(transform.position, -up * hit.distance, Color.green);
                        x_OffSet = Mathf.Lerp(x_OffSet, 0, cameraSpeed * Time.smoothDeltaTime);
                        y_OffSet = Mathf.Lerp(y_OffSet, 1.16f, cameraSpeed * Time.smoothDeltaTime);
                        z_OffSet = Mathf.Lerp(z_OffSet, -15.47f, cameraSpeed * Time.smoothDeltaTime);
                    }

                }

            }

    }

}
