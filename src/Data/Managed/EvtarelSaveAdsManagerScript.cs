/*
 * Stores the three integer ad-tracking values of MainProperties in PlayerPrefs under fixed keys,
 * reads them back, and deletes them. Saving and restoring use the same key for each field, so a
 * value written by SaveEvtarelApp comes back unchanged from RestoreEvtarelApp.
 */
using UnityEngine;

public class EvtarelSaveAdsManagerScript 
{
    private const string APP_SAVE_STAR_PLAYER_LAUNCH_ID = "app_starPlayerLaunch";
    private const string APP_SAVE_STAR_PLAYER_ID = "app_starPlayer";
    private const string APP_SAVE_FREE_APP_ID = "app_freeApp";

    public struct MainProperties
    {
        public int isLaunch;
        public int rankingCounter;
        public int isFreeApp;
    }

    public static void SaveEvtarelApp(MainProperties p_evtarelAppProps)
    {
        PlayerPrefs.SetInt(APP_SAVE_STAR_PLAYER_LAUNCH_ID,p_evtarelAppProps.isLaunch);
        PlayerPrefs.SetInt(APP_SAVE_STAR_PLAYER_ID, p_evtarelAppProps.rankingCounter);
        PlayerPrefs.SetInt(APP_SAVE_FREE_APP_ID, p_evtarelAppProps.isFreeApp);
    }
    
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so keys that were never saved, or were
    /// removed by ClearAllEvtarelAdsData, read back as 0. On a first launch every field is
    /// therefore 0.
    /// </summary>
    public static MainProperties RestoreEvtarelApp()
    {
        return new MainProperties()
                                        {
                                            isLaunch = PlayerPrefs.GetInt(APP_SAVE_STAR_PLAYER_LAUNCH_ID),
                                            rankingCounter = PlayerPrefs.GetInt(APP_SAVE_STAR_PLAYER_ID),
                                            isFreeApp = PlayerPrefs.GetInt(APP_SAVE_FREE_APP_ID),
                                        };
    }

    public static void ClearAllEvtarelAdsData()
    {
        PlayerPrefs.DeleteKey(APP_SAVE_STAR_PLAYER_LAUNCH_ID);
        PlayerPrefs.DeleteKey(APP_SAVE_STAR_PLAYER_ID);
        PlayerPrefs.DeleteKey(APP_SAVE_FREE_APP_ID);

        Debug.Log("DELETE EVTAREL ADS DATA");
    }
}
