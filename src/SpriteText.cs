using UnityEngine;

public class SpriteText : MonoBehaviour {
    void Start() {
        var parent = transform.parent;
        var prenderer = parent.GetComponent<Renderer>();
        var renderer = GetComponent<Renderer>();
        renderer.sortingLayerID = prenderer.sortingLayerID;
        renderer.sortingOrder = prenderer.sortingOrder;
        var parentPos = parent.transform;
        var textPos = GetComponent<TextMesh>();
        var pos = parentPos.position;
        textPos.text = $"{pos.x}, {pos.y}";
    }
}
