using UnityEngine;

public class RiverCollisionhandler : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Head")
        {
            // A random volume between 0.5 and 1 so repeated splashes don't sound identical.
            CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Splash, Random.Range(0.5f, 1.0f));
        }
    }
}
