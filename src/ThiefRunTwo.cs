/*
 * Moves a thief forward every frame and, on hitting an object named Dummy3D, replaces it with the
 * dead-thief prefab.
 */
using UnityEngine;

public class ThiefRunTwo : MonoBehaviour
{
    public GameObject _ThiefDead;
    private float _Speed = 2.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Multiplying by deltaTime keeps the speed at 2 units per second whatever the frame rate.
        transform.position += transform.forward * _Speed * Time.deltaTime;
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Dummy3D")
        {
            Instantiate(_ThiefDead, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
