/*
 * Each frame copies an animator float into the emission colour of another object's renderer, so an
 * animation curve drives the glow brightness.
 */
using UnityEngine;

public class SkelterGlowCurve : MonoBehaviour
{
    public GameObject helterSkelterGhost;
    public string animatorFloatName = "GlowCurve";
    private Animator animControl;
    private Renderer render;
    private float glowStrength;

	// Use this for initialization
	void Start () {
        animControl = gameObject.GetComponent<Animator>();
        render = helterSkelterGhost.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        glowStrength = animControl.GetFloat(animatorFloatName);
        // The value scales white, so 0 gives black emission. Renderer.material gives this renderer
        // its own material instance.
        render.material.SetColor("_EmissionColor", Color.white * glowStrength);

	}
}
