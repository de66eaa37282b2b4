/*
 * Shows only the character chosen in the session and announces its models. Awake finds the object
 * tagged CharacterContainer and activates the child whose index equals
 * SessionModel.Instance.CharacterId, deactivating its siblings. Start collects the CharacterModel
 * components under that child and broadcasts them in a CharacterSelectedMessage. A missing
 * container or a missing active child is logged as an error.
 */
using System.Collections.Generic;
using UnityEngine;

public class SessionModelController : MonoBehaviour
{
    protected GameObject CharactersGameObject;
    protected GameObject activeCharacter;

    // Use this for initialization
    private void Awake()
    {
        CharactersGameObject = GameObject.FindGameObjectWithTag("CharacterContainer");

        if (CharactersGameObject != null)
        {
            for (int i = 0; i < CharactersGameObject.transform.childCount; i++)
            {
                GameObject child = CharactersGameObject.transform.GetChild(i).gameObject;

                // If CharacterId is out of range, for example 5 with three children, every child
                // is deactivated and activeCharacter stays null, so Start logs an error.
                if (i == SessionModel.Instance.CharacterId)
                {
                    child.SetActive(true);
                    activeCharacter = child;
                }
                else
                {
                    child.SetActive(false);
                }
            }
        }
        else
        {
            Debug.LogError("Did not find GameObject with Tag CharacterContainer. Please setup correctly.");
        }
    }

    private void Start()
    {
        if (activeCharacter != null)
        {
            // The child was activated in Awake, so its models are found here.
            CharacterModel[] models = activeCharacter.GetComponentsInChildren<CharacterModel>();
            CodeControl.Message.Send<CharacterSelectedMessage>(new CharacterSelectedMessage(new List<CharacterModel>(models)));
        }
        else
        {
            Debug.LogError("Active character is null.");
        }
    }
}
