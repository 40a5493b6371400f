/*
 * Destroys this object when it collides with an object named exactly "ThiefRun2(Clone)", logging
 * the hit.
 */
using UnityEngine;

public class CollisionBody : MonoBehaviour {
	void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "ThiefRun2(Clone)")
        {
            Destroy(gameObject);
                Debug.Log("Yeah");
        }
    }
}
