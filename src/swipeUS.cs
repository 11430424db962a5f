/*
 * Moves OBJ along x in fixed steps driven by mouse swipes. A release sets a target DistanceToMove
 * away in the drag's direction, and each frame steps OBJ toward it at ObjSpeed units per second
 * until it is within 2 units.
 */
using UnityEngine;

public class swipeUS : MonoBehaviour {
	float touchStart;
	Vector3 ObjDestination;
	public GameObject OBJ;
	public float DistanceToMove;
	public float ObjSpeed=2f;

	void Start () {
		ObjDestination = OBJ.transform.position;
	}

	void Update () {
		
			if (Input.GetMouseButtonDown(0)){
				touchStart = Input.mousePosition.x;
				Debug.LogError (Input.mousePosition);
			}
			if (Input.GetMouseButtonUp(0)){
			// Mathf.Sign returns 1 for zero, so a click without a drag steps to the right.
			float swipeDistance = Input.mousePosition.x - touchStart;
                // Each release targets DistanceToMove past the current x, in the swipe's direction.
                ObjDestination = new Vector3(OBJ.transform.position.x +Mathf.Sign(swipeDistance) *DistanceToMove, OBJ.transform.position.y, OBJ.transform.position.z);
			}


        // Y and z match the target, so this is the x distance; with the 2-unit dead zone, a
        // DistanceToMove of 2 or less never moves OBJ.
        if (Vector3.Distance(OBJ.transform.position, ObjDestination) > 2f)
        {
            if (OBJ.transform.position.x > ObjDestination.x)
            {
                OBJ.transform.position = new Vector3(OBJ.transform.position.x - ObjSpeed * Time.deltaTime, OBJ.transform.position.y, OBJ.transform.position.z);
            }
            else
            {
                OBJ.transform.position = new Vector3(OBJ.transform.position.x + ObjSpeed * Time.deltaTime, OBJ.transform.position.y, OBJ.transform.position.z);
            }
        }
    }
}
