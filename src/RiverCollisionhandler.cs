using UnityEngine;

public class RiverCollisionhandler : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Head")
        {
            // Random volume or pitch argument between 0.5 and 1 so repeated splashes don't sound
            // identical.
            float tvalue = Random.Range(0.5f, 1.0f);

            CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Splash, tvalue);
        }
    }
}
