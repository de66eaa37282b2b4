/*
 * Sets the weight of the Animator's Tail layer from its layerBlend float every frame, and lets
 * animation events set any layer's weight by name.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]

public class AnimLayerOpacity : MonoBehaviour 
{
	private Animator animalAnimator;
	
	private AnimationCurve layerBlend;
	
	// Use this for initialization
	void Start () 
	{
		animalAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		SetLayerOpacityFunction();			
	}
	
	/// <summary>
	/// The event's string names the layer and its float becomes the weight, so Tail with 0.5
	/// half-blends that layer.
	/// </summary>
	void SetLayerOpacity(AnimationEvent animationEvent){
		
		string layerName = animationEvent.stringParameter;
		float layerOpacity = animationEvent.floatParameter;
		int animalLayerIndex = animalAnimator.GetLayerIndex(layerName);
		animalAnimator.SetLayerWeight(animalLayerIndex, layerOpacity);
		
	}
	void SetAnimatorValue(float value){
		animalAnimator.SetFloat("layerBlend", value);
	}
	
	void SetLayerOpacityFunction(){
		
		float value = animalAnimator.GetFloat("layerBlend");
		int animalLayerIndex = animalAnimator.GetLayerIndex("Tail");
		animalAnimator.SetLayerWeight(animalLayerIndex, value);
		
	}
}
