/*
 * When attached to the ball, builds a spawn point with a portal above the ring, moves the ball
 * there and dispatches the teleport-ball-used event. Each trigger hit on "checkerTwo" counts
 * toward powerUpLimit and returns the ball to the spawn until the limit is reached, at which point
 * the spawn and this component are destroyed. While active, it answers the arcade save event by
 * writing position, counter and portal state to PlayerPrefs, which ContinueFromSave reads back and
 * then clears. The event listener is added in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Attach this to the ball
/// </summary>
public class TeleportBallScript : MonoBehaviour
{
    #region Private variables

    public const string TELEPORT_WALL = "TeleportWall";
    public const string BALL_TELEPORT_POINT = "Port";

    // List of variables used for saving purposes
    private const string BALL_COUNTER = "tele_count";
    /// <summary>
    /// These keys are written by SaveToPrefs, read by ContinueFromSave and removed by DeleteData.
    /// </summary>
    private const string PORT_SHOWN = "portal_on";
    private const string BALL_X = "x_pos";
    private const string BALL_Y = "y_pos";
    private const string BALL_Z = "z_pos";

    // Data used for storage
    private GameObject portal;

    /// <summary>
    /// The portal is parented to this object, so destroying it removes the portal too.
    /// </summary>
    private GameObject m_ballSpawn;

    // Counter to determine when to delete refereces
    private int m_counter;
    #endregion

    #region Event message
    private EventManagerScript m_eventManager;
    private EventObjectScript m_msg;
    #endregion

    public int powerUpLimit;

    #region Awake/Destroy methods

    private void Awake()
    {
        m_eventManager = EventManagerScript.GetInstance();
        m_msg = new EventObjectScript();

        m_msg.ID = GameEventScript.EVENT_TELEPORT_BALL_USED;

        m_eventManager.AddEventListener(StateListener);

        // For example, a power-up level of 1 gives a limit of 3 hits.
        powerUpLimit = 2 + ItemManagerScript.GetPowerUpLevel(ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL);

        // The spawn point must exist before MoveToSpawn reads its position.
        CreateSpawnPoint();
        m_counter = 0;

        MoveToSpawn();
        m_eventManager.DispatchEvent(m_msg);
    }

    private void StateListener(EventObjectScript p_msg)
    {
        if(p_msg.ID == GameEventScript.EVENT_SAVE_ARCADE)
        {
            SaveToPrefs();
        }
    }
    #endregion

    #region Collision methods

    // This gets hit, just move to the ring
    private void OnTriggerEnter(Collider p_collider)
    {
        string name = p_collider.transform.name;

        if (name == "checkerTwo")
        {
            m_counter++;

            // With a limit of 3, hits one and two teleport, and hit three ends the power-up
            // without teleporting.
            if (m_counter < powerUpLimit)
            {
                MoveToSpawn();
            }

            if (m_counter == powerUpLimit)
            {
                GameEffectsReceiverScript.DisableBoardMovementScript(false);

                // After Destroy(this), no further hits are counted.
                Destroy(m_ballSpawn.gameObject);

                // Disable the script
                Destroy(this);
            }
        }
    }

    private void MoveToSpawn()
    {
        transform.position = m_ballSpawn.transform.position;
        // Zeroing the velocity makes the ball restart from rest at the spawn.
        transform.rigidbody.velocity = Vector3.zero;

        GameSoundManagerScript.PlayTeleballSound();
    }

    private void CreateSpawnPoint()
    {
        m_ballSpawn = new GameObject();
        m_ballSpawn.name = BALL_TELEPORT_POINT;

        Transform ringTransform = GameEffectsReceiverScript.ringObject.transform;

        // The x and z come from the ring and the height is fixed.
        m_ballSpawn.transform.localPosition = new Vector3(ringTransform.position.x, 
            2.430658f, ringTransform.position.z);

        // The portal sits 0.09 above the spawn point.
        portal = Instantiate(Resources.Load("prefabs/PortalPrefab"),
                                            new Vector3(m_ballSpawn.transform.position.x,
                                                        m_ballSpawn.transform.position.y + 0.09f,
                                                        m_ballSpawn.transform.position.z),
                                                        Quaternion.identity) as GameObject;

        portal.transform.parent = m_ballSpawn.transform;
    }
    #endregion

    #region Save/Continues

    public void SaveToPrefs()
    {
        // Save the world position of the ball
        PlayerPrefs.SetFloat(BALL_X, transform.position.x);
        PlayerPrefs.SetFloat(BALL_Y, transform.position.y);
        PlayerPrefs.SetFloat(BALL_Z, transform.position.z);

        PlayerPrefs.SetInt(BALL_COUNTER, m_counter);

        // A destroyed spawn compares equal to null in Unity, so the flag is 0 once the limit has
        // been reached.
        int teleBallPlaced = (m_ballSpawn == null) ? 0 : 1;

        PlayerPrefs.SetInt(PORT_SHOWN, teleBallPlaced);
        PlayerPrefs.Save();
    }

    public void ContinueFromSave()
    {
        GameObject teleportWall = GameObject.Find(TELEPORT_WALL);

        if (teleportWall != null)
        {
            Destroy(teleportWall);
        }

        transform.position = new Vector3(PlayerPrefs.GetFloat(BALL_X), PlayerPrefs.GetFloat(BALL_Y),
            PlayerPrefs.GetFloat(BALL_Z));

        print(PlayerPrefs.GetInt(BALL_COUNTER));

        // Restoring the counter keeps the number of remaining teleports the same as when saved.
        m_counter = PlayerPrefs.GetInt(BALL_COUNTER);

        // A missing key reads as 0, so the spawn is also removed when no flag was saved.
        if(PlayerPrefs.GetInt(PORT_SHOWN) != 1)
        {
            Destroy(m_ballSpawn);
        }

        // Clearing the keys keeps a later continue from reusing this save.
        DeleteData();
    }

    private void DeleteData()
    {
        PlayerPrefs.DeleteKey(BALL_COUNTER);
        PlayerPrefs.DeleteKey(PORT_SHOWN);
        PlayerPrefs.DeleteKey(BALL_X);
        PlayerPrefs.DeleteKey(BALL_Y);
        PlayerPrefs.DeleteKey(BALL_Z);
    }
    #endregion

    #region OnDestroy method

    private void OnDestroy()
    {
        m_eventManager.RemoveEventListener(StateListener);
    }
    #endregion
}
