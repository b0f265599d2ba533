/*
 * Applies the serialized per-layer cull distances to this Camera once at start; a 0 entry uses the
 * far clip plane.
 */
using UnityEngine;

public class CullingLayerDistance : MonoBehaviour {
    [SerializeField]
    private float[] distances;

    void Start () {
        GetComponent<Camera>().layerCullDistances = distances;
    }
    
   void Update ()
    {
      
    }
}
