/*
 * Plays a five-frame horizontal strip from the renderer's texture at 8 frames per second by moving
 * the texture offset, and destroys the object once the animation wraps back to its first frame.
 */
using UnityEngine;

public class BirdSplatScript : MonoBehaviour
{
    private const int ROW = 5;
    private const int COLUMN = 1;
    private const int FPS = 8;

    private Vector2 m_size;
    private Renderer m_renderer;
    private int m_lastIndex = -1;
    private float m_startTime;

    void Start()
    {
        m_size = new Vector2(1f / ROW, 1f);
        m_renderer = renderer;
        m_startTime = Time.timeSinceLevelLoad;
        if (m_renderer == null)
        {
            // Without a renderer, Update never runs, so the object is never animated or destroyed
            // by this script.
            enabled = false;
        }
    }

    void Update()
    {
        // The frame comes from elapsed time: 0.7 s gives 5 % 5 = 0, which is below the last frame
        // 4, so the wrap triggers Destroy.
        int _index = (int)((Time.timeSinceLevelLoad - m_startTime) * FPS) % ROW;

        if (_index < m_lastIndex)
        {
            Destroy(gameObject);
        }

        if (_index != m_lastIndex)
        {
            int _uIndex = _index % ROW;
            int _vIndex = _index / COLUMN;
            Vector2 _offset = new Vector2(_uIndex * m_size.x, 1 - m_size.y - _vIndex * m_size.y);
            m_renderer.material.SetTextureOffset("_MainTex", _offset);
            m_renderer.material.SetTextureScale("_MainTex", m_size);

            m_lastIndex = _index;
        }
    }
}
