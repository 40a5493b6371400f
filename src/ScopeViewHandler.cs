/*
 * Holds camera and sniper transforms, a distance ratio and a shift for the scope view, and
 * schedules CalculateZRatio 0.02 seconds after Awake.
 */
using UnityEngine;

public class ScopeViewHandler : MonoBehaviour
{
    //  Target
    public Transform _TCamera;

    //  Target
    public Transform _TSniper;

    public float SniperToScopedisRatio;

    public Vector3 SniperShift;
    
    private Vector3 mvScopePos;

    // Use this for initialization
    void Awake()
    {
        Invoke("CalculateZRatio", 0.02f);
    }

    void CalculateZRatio()
    {
    }
}
