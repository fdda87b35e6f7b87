using UnityEngine;

/// <summary>
/// If powerup teleball has been cleared in past levels,
/// this will move the scoreboard to a lower position, to simulate
/// that the scoerboard does not cover the teleball range
/// </summary>
public class ScoreboardMoveScript : MonoBehaviour 
{
    #region Private variables
    private Vector3 m_newPosition;
    #endregion

    #region Awake method

    private void Awake()
    {
        // Only the objects named ScoreboardTextPrefab and Platform move. Any other object carrying
        // this script is left alone.
        if(transform.name == "ScoreboardTextPrefab")
        {
            m_newPosition = transform.localPosition;
            // Lowers the object by 0.175 in its parent's space, once, since Awake runs once per
            // object.
            m_newPosition.y -= 0.175f;

            transform.localPosition = m_newPosition;
        }
        else if(transform.name == "Platform")
        {
            if (Application.loadedLevelName == "ArcadeScene" ||
                Application.loadedLevelName == "ChallengeScene")
            {
                // Only a Platform in ArcadeScene or ChallengeScene moves, and only its direct
                // child Scoreboard. Without that child nothing moves.
                if (transform.FindChild("Scoreboard") != null)
                {
                    Transform scoreboard = transform.FindChild("Scoreboard");
                    
                    m_newPosition = scoreboard.localPosition;
                    m_newPosition.y -= 0.175f;

                    scoreboard.localPosition = m_newPosition;
                }
            }
        }
    }
    #endregion
}
