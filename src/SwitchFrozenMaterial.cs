/*
 * Swaps the material on the first SkinnedMeshRenderer found on this object or its children. The
 * strings "frozen" and "unfrozen" choose the material; any other string only logs a message.
 */
using UnityEngine;

public class SwitchFrozenMaterial : MonoBehaviour {

    public Material unfrozenMaterial;
    public Material frozenMaterial;
    private SkinnedMeshRenderer render;

    private void Start()
    {
        render = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
    }

    void SetMaterial(string materialType)
    {
        if(materialType == "frozen")
        {
            render.material = frozenMaterial;
        }
        else if(materialType == "unfrozen")
        {
            render.material = unfrozenMaterial;
        }
        else
        {
            Debug.Log("Invalid String");
        }
    }
}
