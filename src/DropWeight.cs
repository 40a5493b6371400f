/*
 * Declares an empty trigger-enter handler, so entering this trigger does nothing.
 */
using UnityEngine;

public class DropWeight : MonoBehaviour {

    void OnTriggerEnter()
    {
       
    }
}
