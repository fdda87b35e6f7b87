/*
 * Lets the q, w and e keys switch the court theme at runtime: on release, each builds a
 * set-court-theme event carrying a theme from the theme manager and dispatches it through the
 * shared event manager.
 */
using UnityEngine;

public class MainTestScript : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only on the frame the key is released, so holding q sends one event,
        // not one per frame.
        if (Input.GetKeyUp("q"))
        {
            EventManagerScript instance = EventManagerScript.GetInstance();
            EventObjectScript sendEvent = new EventObjectScript();

            sendEvent.ID = GameEventScript.EVENT_SET_COURT_THEME;
            sendEvent.data =
                ThemeManagerScript.GetDefaultCourtTheme();
            instance.DispatchEvent(sendEvent);
        }

        if (Input.GetKeyUp("w"))
        {
            EventManagerScript instance = EventManagerScript.GetInstance();
            EventObjectScript sendEvent = new EventObjectScript();

            sendEvent.ID = GameEventScript.EVENT_SET_COURT_THEME;
            sendEvent.data =
                ThemeManagerScript.GetBeachCourtTheme();
            instance.DispatchEvent(sendEvent);
        }

        // The checks are independent, so releasing several keys in one frame dispatches one event
        // per key, in q, w, e order.
        if (Input.GetKeyUp("e"))
        {
            EventManagerScript instance = EventManagerScript.GetInstance();
            EventObjectScript sendEvent = new EventObjectScript();

            sendEvent.ID = GameEventScript.EVENT_SET_COURT_THEME;
            sendEvent.data =
                ThemeManagerScript.GetNBACourtTheme();
            instance.DispatchEvent(sendEvent);
        }
    }
}
