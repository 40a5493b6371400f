using UnityEngine;

/// <summary>
/// Empty component. Start and Update have no bodies, so it does nothing.
/// </summary>
public class Item : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
