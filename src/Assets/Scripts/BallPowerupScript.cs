/*
 * Resets shared static ball-powerup state when the object starts.
 */
using UnityEngine;

public class BallPowerupScript : MonoBehaviour
{
    public static int m_randomBall;
    public static bool m_powerupBallActive;

    void Start()
    {
        // Integer Random.Range excludes its maximum, so this yields 1 or 2.
        m_randomBall = Random.Range(1, 3);
        m_powerupBallActive = false;
        InitializeObjects();
    }

    void Update()
    {
    }

    private void InitializeObjects()
    {
    }
}
