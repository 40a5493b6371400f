/*
 * Destroys its own game object three seconds after Start.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Invoke by name calls this class's Destroy method, not Object.Destroy.
        Invoke("Destroy", 3.0f);
    }

    void Destroy()
    {
        Destroy(gameObject);
    }
}
