/*
 * Holds one global switch, ActiveShadow, as a static field that defaults to true.
 */
using UnityEngine;

public class _2DxFX : MonoBehaviour 
{
    //Exposed vars
    public static bool ActiveShadow = true;
}
