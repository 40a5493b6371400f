/*
 * Spawns the thief prefab ten times at the start transform, one every two seconds, from a
 * coroutine launched in Start.
 */
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThiefManagerTwo : MonoBehaviour
{
    public GameObject _Thief;
    public Transform _Start;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(ThiefGen());
    }

    void ThiefRunTwoGen()
    {
        GameObject tObj = Instantiate(_Thief);
        tObj.transform.position = _Start.position;
    }

    IEnumerator ThiefGen()
    {
        // The first thief appears at once and the tenth about 18 seconds later, after which the
        // coroutine ends.
        for (int i = 0; i < 10; i++)
        {
            ThiefRunTwoGen();
            yield return new WaitForSeconds(2f);
        }
    }
}
