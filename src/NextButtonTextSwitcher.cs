/*
 * Shows either the Next or the Let's Go label on a button, one at a time, starting with Next.
 */
using UnityEngine;

public class NextButtonTextSwitcher : MonoBehaviour
{
	public GameObject NextText;
	public GameObject LetsGoText;

    public enum State
    {
		Next, 
		LetsGo
    }
	
    void Start () 
    {
		SetState(State.Next);
    }

    public void SetState(State textState)
    {
		NextText.SetActive(textState == State.Next);
		LetsGoText.SetActive(textState == State.LetsGo);
    }
}
