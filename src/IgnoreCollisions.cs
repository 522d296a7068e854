/*
 * At start, turns off physics collisions between this object's collider and each collider in
 * ignoreCollisionWith, and does nothing without its own collider.
 */
using UnityEngine;

public class IgnoreCollisions : MonoBehaviour {

    public Collider[] ignoreCollisionWith;

	void Start ()
    {
        if (ignoreCollisionWith.Length > 0 && GetComponent<Collider>())
        {
            for (int i=0; i<ignoreCollisionWith.Length; i++)
            {
                Physics.IgnoreCollision(GetComponent<Collider>(), ignoreCollisionWith[i]);
            }
        }
	}
}
