/*
 * Scrolls the renderer's main texture downward without end: each frame's vertical offset is
 * elapsed game time times scrollSpeed over 7, negated.
 */
using UnityEngine;

public class repeatbg : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed = 0.0001f;

    void Start () {
        rend = GetComponent<Renderer>();
    }

    void Update () {
        // At the default 0.0001, 70 s of play gives an offset of 0.001.
        float offset = Time.time * scrollSpeed/7;

        rend.material.SetTextureOffset ("_MainTex", new Vector2 (0, -offset));
    }
}
