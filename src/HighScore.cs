/*
 * Holds a single private integer, hscore, and has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
public class HighScore : MonoBehaviour
{
     int hscore;

}
