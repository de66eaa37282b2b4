/*
 * PlayMaker action that, on entering its state, sets the chosen button's interactable flag to the
 * configured value and finishes immediately.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.UnityUIButton)]
	[Tooltip("Sets the Interactable flag for a button.")]
	public class SetButtonInteractable : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Button))]
		public FsmGameObject Button;

		public bool Interactable;
		
		public override void OnEnter() 
		{
			Button.Value.GetComponent<Button>().interactable = Interactable;
			Finish();
		}
	}
}
