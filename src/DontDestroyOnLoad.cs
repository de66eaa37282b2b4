/*
 * Keeps its game object alive across scene loads, set up in Awake.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour 
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
