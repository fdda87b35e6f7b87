/*
 * Moves a bird back and forth between x 8.8 and 9.8, animating it from a 12-frame horizontal
 * sprite strip. Frames 0 to 5 are used while it moves left and frames 6 to 11 while it moves
 * right. When an object on layer 9 enters its trigger, it dispatches a bird-hit event and spawns a
 * splat at its position. Awake fetches the event manager before Start sets up the renderer.
 */
using UnityEngine;

public class BirdScript : MonoBehaviour
{
    private const int ROW = 12;
    private const int COLUMN = 1;
    private const int FPS = 10;
    private const float movementSpeed = 0.8f;
    private const int SELECTED_BALL_LAYER = 9; 

    private Vector2 m_size;
    private Renderer m_renderer;
    private int m_lastIndex;
    private bool goOtherDirection;
    private EventManagerScript m_eventManagerScript;
    private EventObjectScript m_event;

    void Awake()
    {
        m_eventManagerScript = EventManagerScript.GetInstance();
        m_event = new EventObjectScript();
    }

    void Start()
    {
        m_size = new Vector2(1f / ROW,1f);
        m_renderer = renderer;
        // -1 matches no frame index, so the first Update always writes the texture offset.
        m_lastIndex = -1;
        if (m_renderer == null)
        {
            // Without a renderer there is nothing to animate, so Update stops running.
            enabled = false;
        }
    }

    void Update()
    {
        // Cycles 0 to 11 at 10 frames per second; at 1.35 s, 13 % 12 gives 1.
        int _index = (int)(Time.timeSinceLevelLoad * FPS) % ROW;
        // Folds the index into the half for the direction: 8 moving left becomes 2, and 3 moving
        // right becomes 9.
        if (goOtherDirection)
        {
            transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * movementSpeed);
            if (_index >= 6)
            {
               _index -= 6;
            }
        }
        else
        {
            transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * movementSpeed);
            if (_index < 6)
            {
                _index += 6;
            }
        }

        // Flips only past a bound, so between 8.8 and 9.8 the current direction holds; the flip
        // takes effect on the next Update.
        if (transform.position.x > 9.8f) {
            goOtherDirection = true;
        }
        else if (transform.position.x < 8.8f)
        {
            goOtherDirection = false;
        }

        // Skips the material calls when the frame is unchanged.
        if (_index != m_lastIndex)
        {
            int _uIndex = _index % ROW;
            int _vIndex = _index / COLUMN;
            Vector2 _offset = new Vector2(_uIndex * m_size.x, 1 - m_size.y - _vIndex * m_size.y);
            // Reading renderer.material gives this bird its own material instance, so other
            // objects sharing the material are not re-offset.
            m_renderer.material.SetTextureOffset("_MainTex", _offset);
            m_renderer.material.SetTextureScale("_MainTex", m_size);

            m_lastIndex = _index;
        }
    }

    void OnTriggerEnter(Collider p_hit)
    {
        int _layerID = p_hit.gameObject.layer;
        if (_layerID == SELECTED_BALL_LAYER)
        {
            // The same event object is reused and its ID is overwritten on each hit.
            m_event.ID = GameEventScript.EVENT_BIRD_HIT;
            m_eventManagerScript.DispatchEvent(m_event);
            CreateBirdSplat();
        }
    }

    private void CreateBirdSplat()
    {
        // Loads the prefab from Resources on every hit and places the copy where the bird is at
        // that moment.
        GameObject go = (GameObject)Instantiate(Resources.Load("prefabs/BirdSplatPrefab"));
        go.transform.position = transform.position; 
    }
}
