/*
 * Logs each 2D collision and destroys this object 0.3 seconds after it touches a Building-tagged
 * object.
 */
using UnityEngine;

public class WeightDestroy : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D other)
    {
		Debug.Log ("Yeah, I am Here");
        if (other.gameObject.tag == "Building")
        {
            Destroy(gameObject,0.3f);
        }
    }
}
