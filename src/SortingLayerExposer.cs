using UnityEngine;

/// <summary>
/// Used for setting sprite sorting layers at runtime.
/// Note: This is a hack to get around setting sorting
/// layers in 3D rendering. Since the object remains 3D,
/// it does not work for 2D UI.
/// </summary>
public class SortingLayerExposer : MonoBehaviour
{
    /// <summary>
    /// Applied once in Awake, so later changes have no effect; a MeshRenderer is required.
    /// </summary>
    public int SortingOrder;
    public string SortingLayerName = "Default";

    private void Awake()
    {
        GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
    }
}
