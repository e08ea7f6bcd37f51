/*
 * Keeps its object alive across scene loads once Start has run.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{

     private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
   
}
