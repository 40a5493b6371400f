using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeightGen : MonoBehaviour
{
    public GameObject _Weight;

    public Transform _WeightPosition;

    private Vector3 mWeightPos;

    private float mSpace = 0.45f;

    // Use this for initialization
    void Start()
    {
        mWeightPos = _WeightPosition.position;
        print(mWeightPos);
        // Scaled before the coroutine starts, as its first pass runs at once. With x = 10 the step
        // becomes 4.5.
        mSpace *= mWeightPos.x;
        StartCoroutine(WeightsGeneration());
    }

    IEnumerator WeightsGeneration()
    {
        for (int i = 0; i < 6; i++)
        {
            // Each weight is placed one step further along negative x than the last; with x = 10
            // and step 4.5 the six weights land at 5.5, 1, -3.5, -8, -12.5 and -17.
            mWeightPos.x -= mSpace;
            GameObject tObj = Instantiate(_Weight);
            tObj.transform.position = mWeightPos;
            yield return new WaitForSeconds(1);
        }

        yield return new WaitForSeconds(0);
    }
}
