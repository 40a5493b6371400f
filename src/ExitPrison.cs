/*
 * When a head collider whose root is tagged Thief enters this trigger, it destroys the whole thief
 * hierarchy and then ends the game through the shared event manager.
 */
using UnityEngine;

public class ExitPrison : MonoBehaviour {

    void OnTriggerEnter(Collider coll)
    {
        
        if(coll.transform.root.tag == "Thief" && coll.gameObject.tag == "Head")
        {
            Destroy(coll.transform.root.gameObject);
            CRegister._EventManager.GameOver();
        }
       
    }
}
