/*
 * PlayMaker action that plays the particle system on the chosen object when its state is entered,
 * then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ParticleSystem)]
	[Tooltip("Plays an Particle System at a position defined by a Game Object or Vector3.")]
	public class PlayParticles: FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(ParticleSystem))]
		public FsmGameObject ParticleObject;

		public override void OnEnter() 
		{
			ParticleObject.Value.GetComponent<ParticleSystem>().Play();
			Finish();
		}
	}
}
