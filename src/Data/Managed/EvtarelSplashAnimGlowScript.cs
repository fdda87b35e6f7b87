/*
 * Plays an 8x8 sprite-sheet animation at six frames per second by moving the material's texture
 * offset. When the frame index wraps back around, it destroys its own object along with the
 * background and light objects found by name.
 */
using UnityEngine;

public class EvtarelSplashAnimGlowScript: MonoBehaviour
{
    private const int ROW = 8;
    private const int COLUMN = 8;
    private const int FPS = 6;

    private Vector2 m_size;
    private int m_lastIndex = -1;
    private Renderer m_renderer;

    private void Awake()
    {
    }

    private void Start() 
    {
        m_size = new Vector2(0.125f, 0.125f);
        m_renderer = renderer;
        if (m_renderer == null) 
        {
            enabled = false;
        }
    }
	
    private void Update () 
    {
        int index = (int)(Time.timeSinceLevelLoad * FPS) % (ROW * COLUMN);
        
        // The index only falls when the 64-frame cycle wraps, after about 10.7 s (64 / 6), so the
        // animation plays once before the objects are destroyed.
        if(index < m_lastIndex)
        {
            Destroy(this.gameObject);
            Destroy(GameObject.Find("EvtarelBgPrefab(Clone)"));
            Destroy(GameObject.Find("Area Light"));
        }
        
        if (index != m_lastIndex) 
        {
            int xIndex = index % ROW;
            int yIndex = index / COLUMN;
            // Example: frame 15 gives x = 7 and y = 1, so the offset is (0.875, 0.75). The y term
            // counts rows down from the top of the texture.
            Vector2 offset = new Vector2(xIndex * m_size.x, 1 - m_size.y - yIndex * m_size.y);
            m_renderer.material.SetTextureOffset("_MainTex", offset);
            m_renderer.material.SetTextureScale("_MainTex", m_size);
            m_lastIndex = index;
        }
    }
}
