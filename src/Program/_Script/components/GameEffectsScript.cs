/*
 * Static helpers that switch scene effects on and off: ball trail and ring sparkle particle
 * emitters, point-light dimming, camera blur, fireworks and scoreboard patterns. Emitters, the
 * sparkle object, the fireworks instance and the scoreboard are cached in static fields, and
 * static flags stop dim, undim and fireworks calls from repeating. ClearObjects drops only the two
 * emitter caches.
 */
using System;
using UnityEngine;

public class GameEffectsScript : MonoBehaviour
{
    /// <summary>
    /// A single flag shared by every dim and undim overload, so only one light can be dimmed at a
    /// time and later dims are ignored until an undim.
    /// </summary>
    private static bool s_isLightDimmed = false;
    private static bool s_screenIsBlurred = false;

    private static bool s_fireworksOn;
    private static GameObject m_fireworks;

    private static GameObject m_ringSparkle;

    /// <summary>
    /// MAX_INTENSITY is written back to the light on undim.
    /// </summary>
    public const float MAX_INTENSITY = 1.558442f;
    public const float MIN_INTENSITY = 0.25f;

    //Parameter for scoreboard package
    public const int SCOREBOARD_NO_PATTERN = 0;
    /// <summary>
    /// Pattern ids passed straight to ScoreboardScript.SetScoreboardPattern.
    /// </summary>
    public const int SCOREBOARD_PATTERN_ALTERNATING = 1;
    public const int SCOREBOARD_PATTERN_FLASHONCE = 2;
    public const int SCOREBOARD_PATTERN_RUNNINGAROUND = 3;

    private static ParticleEmitter m_emitter;

    private static ParticleEmitter[] m_ballEmitters;

    private static ScoreboardScript m_scoreboard;

    public static void ClearObjects()
    {
        // m_ringSparkle is kept, so the sparkle object found first stays cached.
        m_emitter = null;
        m_ballEmitters = null;
    }

    //Trails
    #region Ball Trails
    public static void AddTrailEffect(GameObject[] p_target)
    {
        // The cache is built once, packing in order the balls that have a Trail child; if fewer
        // than five are found, the array stays non-null with empty slots and is not rebuilt until
        // ClearObjects.
        if(m_ballEmitters == null)
        {
            m_ballEmitters = new ParticleEmitter[5];
            int i = 0;
            GameObject objectHolder = null;
            foreach(GameObject ball in p_target)
            {
                if(ball.transform.FindChild("Trail") != null)
                {
                    objectHolder = ball.transform.FindChild("Trail").gameObject;
                    m_ballEmitters[i] = objectHolder.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
                    ++i;
                }
            }
        }

        // Emission is changed only when all five slots are filled; otherwise the call does
        // nothing.
        if ((m_ballEmitters != null) && 
            (m_ballEmitters[0] != null) &&
            (m_ballEmitters[1] != null) &&
            (m_ballEmitters[2] != null) &&
            (m_ballEmitters[3] != null) &&
            (m_ballEmitters[4] != null)
            )
        {
            const bool isEmitting = true;
            m_ballEmitters[0].emit =
            m_ballEmitters[1].emit =
            m_ballEmitters[2].emit =
            m_ballEmitters[3].emit =
            m_ballEmitters[4].emit = isEmitting;
        }
    }

    public static void RemoveTrailEffect()
    {
        if ((m_ballEmitters != null) &&
            (m_ballEmitters[0] != null) &&
            (m_ballEmitters[1] != null) &&
            (m_ballEmitters[2] != null) &&
            (m_ballEmitters[3] != null) &&
            (m_ballEmitters[4] != null)
            )
        {
            const bool isEmitting = false;
            m_ballEmitters[0].emit =
            m_ballEmitters[1].emit =
            m_ballEmitters[2].emit =
            m_ballEmitters[3].emit =
            m_ballEmitters[4].emit = isEmitting;
        }
    }

    public static void AddTrailEffect(Transform p_target)
    {
        // These per-ball overloads skip the cache and need a Trail child with a ParticleEmitter.
        GameObject trail = p_target.FindChild("Trail").gameObject;
        trail.GetComponent<ParticleEmitter>().emit = true;
    }

    public static void RemoveTrailEffect(Transform p_target)
    {
        GameObject trail = p_target.FindChild("Trail").gameObject;
        trail.GetComponent<ParticleEmitter>().emit = false;
    }
    #endregion

    public static void AddSparkleEffect(Transform p_target)
    {
        // Once cached, later targets are ignored and the first target's SparkleEffect child is
        // always used.
        if (m_ringSparkle == null)
        {
            m_ringSparkle = p_target.FindChild("SparkleEffect").gameObject;
        }
        if (m_emitter == null)
        {
            m_emitter = m_ringSparkle.GetComponent<ParticleEmitter>();
        }
        m_emitter.emit = true;
    }

    public static void RemoveSparkleEffect(Transform p_target)
    {
        if (m_ringSparkle == null)
        {
            // Unlike AddSparkleEffect, each lookup is null-checked, so a target without a
            // SparkleEffect child makes this do nothing.
            if (p_target.FindChild("SparkleEffect") != null)
            {
                m_ringSparkle = p_target.FindChild("SparkleEffect").gameObject;
            }
        }     
        if (m_ringSparkle != null)
        {
            if (m_emitter == null)
            {
                m_emitter = m_ringSparkle.GetComponent<ParticleEmitter>();
            }
        }

        if(m_emitter != null)
        {
            m_emitter.emit = false;
        } 
    }

    //Reduce point light strength
    public static void DimLights(Transform p_light)
    {
        // Adds LightEffectScript only when no light is marked dimmed.
        if (!s_isLightDimmed)
        {
            p_light.gameObject.AddComponent<LightEffectScript>();
            s_isLightDimmed = true;
        }
    }

    public static void DimLights(string p_lightTargetName)
    {
        // The flag is set only if the named light is found.
        if (!s_isLightDimmed)
        {
            GameObject lightObject = GameObject.Find(p_lightTargetName);
            if (lightObject != null)
            {
                lightObject.AddComponent<LightEffectScript>();
                s_isLightDimmed = true;
            }       
        }
    }

    public static void UndimLights(Transform p_light)
    {
        // Removes the dimming component and sets intensity to MAX_INTENSITY; the object must have
        // a Light.
        if (s_isLightDimmed)
        {
            LightEffectScript toBeRemoved = p_light.gameObject.GetComponent<LightEffectScript>();
            UnityEngine.Object.Destroy(toBeRemoved);
            p_light.light.intensity = MAX_INTENSITY;
            s_isLightDimmed = false;
        } 
    }

    public static void UndimLights(string p_light)
    {
        if (s_isLightDimmed)
        {
            GameObject lightObject = GameObject.Find(p_light);
            if (lightObject != null)
            {
                LightEffectScript toBeRemoved = lightObject.GetComponent<LightEffectScript>();
                UnityEngine.Object.Destroy(toBeRemoved);
                lightObject.light.intensity = MAX_INTENSITY;
                s_isLightDimmed = false;
            }
        }
        
    }

    //Blur Effect
    public static void BlurBackground()
    {
        // Disable if you don't have image effects (Pro license only)
        if (!SystemInfo.supportsImageEffects)
        {
            // Without image effect support, nothing is added and the blur flag stays false.
            s_screenIsBlurred = false;
            return;
        }

        GameObject camera = Camera.mainCamera.gameObject;
        if (camera != null)
        {
            camera.AddComponent<BlurEffect>();
            s_screenIsBlurred = true;
        }
    }

    //Blur Effect
    public static void UnblurBackground()
    {
        // Removes one BlurEffect if present and always clears the flag.
        BlurEffect toBeRemoved = Camera.mainCamera.GetComponent<BlurEffect>();
        if (toBeRemoved != null)
        {
            UnityEngine.Object.Destroy(toBeRemoved);
        }
        s_screenIsBlurred = false;
    }

    public static bool IsScreenBlurred()
    {
        return s_screenIsBlurred;
    }

    //Fireworks
    public static void ShowFireworks()
    {
        // The prefab is instantiated at a fixed position only once until EndFireworks clears the
        // flag.
        if (!s_fireworksOn)
        {
            Vector3 position = new Vector3(9.348411f, 0.3316946f, -2.258501f);
            GameObject fireworks = Resources.Load(GameResources.EFFECT_FIREWORKS_PREFAB_PATH) as GameObject;
            m_fireworks = UnityEngine.Object.Instantiate(fireworks, position, Quaternion.identity) as GameObject;
            m_fireworks.name = "Fireworks";
            s_fireworksOn = true;
        }
    }

    public static void EndFireworks()
    {
        if (s_fireworksOn)
        {
            if (m_fireworks != null)
            {
                Destroy(m_fireworks);
            }
            s_fireworksOn = false;
        }        
    }

    public static void ScoreboardControl(int p_pattern)
    {
        // The scoreboard is looked up on first use and cached for later calls.
        if(m_scoreboard == null)
        {
            m_scoreboard =
             ScoreboardScript.GetInstance().GetComponent<ScoreboardScript>();
        }
        m_scoreboard.SetScoreboardPattern(p_pattern);
    }
}
