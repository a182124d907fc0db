/*
 * Scrolls cloud objects horizontally at a constant speed. Once a cloud leaves the band of xDelta
 * around this object, it wraps to the opposite edge. The band is drawn in the editor as a blue
 * rectangle. Nothing moves until cloudsActive is set.
 */
using UnityEngine;

public class CloudsController : MonoBehaviour
{
	private const int Y_DELTA = 6;

	public GameObject[] clouds;

	public float xDelta = 13;
	public float speed = 1;

	[HideInInspector]
	public bool cloudsActive;

	private Vector2 _translateSpeed;
	// Use this for initialization
	void Awake ()
	{
		// The speed is captured once here, so later changes to speed alter only the wrap
		// direction, not the motion.
		_translateSpeed = new Vector2(speed, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!cloudsActive)
		{
			return;
		}

		float minPosX = transform.position.x - xDelta;
		float maxPosX = transform.position.x + xDelta;

		foreach (GameObject cloud in clouds)
		{
			Vector3 cloudPos = cloud.transform.position;
			// With the object at x 0 and xDelta 13, a cloud moving right past x 13 jumps to x -13
			// before this frame's move.
			if (speed >= 0 && cloudPos.x > maxPosX)
			{
				cloud.transform.position = new Vector3(minPosX, cloudPos.y, cloudPos.z);
			}
			else if (speed < 0 && cloudPos.x < minPosX)
			{
				cloud.transform.position = new Vector3(maxPosX, cloudPos.y, cloudPos.z);
			}

			cloud.transform.Translate(_translateSpeed * Time.deltaTime);
		}
	}

	void OnDrawGizmos()
	{
		Vector3 pos = transform.position;

		Vector3 bottomLeft = new Vector3(-xDelta, -Y_DELTA, 0);
		Vector3 topLeft = new Vector3(-xDelta, Y_DELTA, 0);
		Vector3 topRight = new Vector3(xDelta, Y_DELTA, 0);
		Vector3 bottomtRight = new Vector3(xDelta, -Y_DELTA, 0);

		Gizmos.color = Color.blue;

		Gizmos.DrawLine(pos + bottomLeft, pos + topLeft);
		Gizmos.DrawLine(pos + topLeft, pos + topRight);
		Gizmos.DrawLine(pos + topRight, pos + bottomtRight);
		Gizmos.DrawLine(pos + bottomtRight, pos + bottomLeft);
	}
}
