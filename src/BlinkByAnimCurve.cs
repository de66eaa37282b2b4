using UnityEngine;

public class BlinkByAnimCurve : MonoBehaviour 
{
	private Animator anim;
	private SkinnedMeshRenderer mesh;
	
	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator>();
		mesh = GetComponentInChildren<SkinnedMeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Maps blink from 0 to 1 onto a blend shape weight from 0 to 100, e.g. 0.5 gives 50.
		mesh.SetBlendShapeWeight(0, anim.GetFloat("blink") * 100);
	}
}
