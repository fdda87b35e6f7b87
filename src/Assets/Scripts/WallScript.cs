using UnityEngine;

/// <summary>
/// Make sure to attach this script on the wall
/// This is acting as an agent, to trigger certain methods
/// </summary>
public class WallScript : MonoBehaviour 
{
    #region Collision method
    private void OnTriggerExit(Collider p_collider)
    {
        string colliderName = p_collider.name;
        
        // Any collider whose name contains "Ball" counts. The wall destroys itself, so this runs
        // once per wall.
        if (colliderName.Contains("Ball"))
        {
            GameEffectsReceiverScript.DisableBoardMovementScript(true);

            p_collider.gameObject.AddComponent<TeleportBallScript>();

            Destroy(transform.gameObject);
        }
    }
    #endregion
}
