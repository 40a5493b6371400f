/*
 * Declares a component with no fields or behaviour.
 */
using System.Xml.Schema;
using System.Xml.XPath;
using UnityEngine;

public class ObstacleManager : MonoBehaviour
{
}
