/*
 * At start, activates one randomly chosen entry of Items and deactivates every other entry.
 */
using UnityEngine;

public class HologramController : MonoBehaviour
{
    public GameObject[] Items;

    private void Start()
    {
        int itemIndex = Random.Range(0, Items.Length);

        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].SetActive(i == itemIndex);
        }
    }
}
