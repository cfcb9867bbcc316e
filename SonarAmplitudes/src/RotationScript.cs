/*
 * Spins its transform each frame by angularVel degrees per second, about world axes when
 * worldSpace is set and about local axes otherwise.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {

	private Transform T;
	public bool worldSpace;
	public Vector3 angularVel;
	void Start () {
		T = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (worldSpace) {
			T.Rotate(angularVel*Time.deltaTime,Space.World);
		} else {
			T.Rotate(angularVel*Time.deltaTime,Space.Self);
		}
	}
}
