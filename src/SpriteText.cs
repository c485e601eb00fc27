/*
 * Gives this renderer the parent's sorting layer and order so the text draws with the parent
 * sprite, then shows the parent's world position as "x, y".
 */
using UnityEngine;

public class SpriteText : MonoBehaviour {
    void Start() {
        var parent = transform.parent;
        var prenderer = parent.GetComponent<Renderer>();
        var renderer = GetComponent<Renderer>();
        renderer.sortingLayerID = prenderer.sortingLayerID;
        renderer.sortingOrder = prenderer.sortingOrder;
        var textMesh = GetComponent<TextMesh>();
        var pos = parent.position;
        textMesh.text = $"{pos.x}, {pos.y}";
    }
}
