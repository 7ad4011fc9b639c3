/*
 * Routes analytics calls from game code to two handlers, one per service, behind a single
 * singleton that survives scene loads. Start initializes both handlers, then marks the manager
 * initialized and enabled. Every forwarding method checks both flags, so calls made before Start
 * or after DisableAnalytics are dropped rather than queued.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalyticManager : MonoBehaviour {

    public static AnalyticManager Instance;

    /// <summary>
    /// Static, so each handler is created once and shared by every manager instance, including a
    /// duplicate that destroys itself.
    /// </summary>
    public static GameAnalyticsHandler gameAnalyticsHandler = new GameAnalyticsHandler();
    public static FacebookAnalyticsHandler facebookAnalyticsHandler = new FacebookAnalyticsHandler();

    private bool isEnabled = false;
    private bool isInitialized = false;

    private void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            // Destroy(this) removes only this component from a duplicate and leaves its GameObject
            // in place; the return keeps DontDestroyOnLoad from running for it.
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(this);
    }

    public void Start() {
        gameAnalyticsHandler.Initialize();
        facebookAnalyticsHandler.Initialize();

        isInitialized = true;

        // Analytics starts enabled. DisableAnalytics can later mute sends without undoing
        // initialization.
        EnableAnalytics();
    }

    public bool IsInitialized() {
        return isInitialized;
    }

    public void EnableAnalytics() {
        isEnabled = true;
    }

    public void DisableAnalytics() {
        isEnabled = false;
    }

    public bool IsEnabled() {
        return isEnabled;
    }

    /// <summary>
    /// Sends the event to each listed platform in order. An empty list sends nothing, and a
    /// platform listed twice gets the event twice.
    /// </summary>
    public void SendEvent(string eventName, params AnalyticPlatform[] platforms) {

        if (isEnabled && isInitialized) {
            foreach (AnalyticPlatform platform in platforms) {
                if (platform == AnalyticPlatform.GameAnalytics) {
                    gameAnalyticsHandler.SendEvent(eventName);
                } else if (platform == AnalyticPlatform.Facebook) {
                    facebookAnalyticsHandler.SendEvent(eventName);
                }
            }
        }

    }

    /// <summary>
    /// The numeric-value overload reaches GameAnalytics only.
    /// </summary>
    public void SendEvent(string eventName, float value) {

        if (isEnabled && isInitialized) {
            gameAnalyticsHandler.SendEvent(eventName, value);
        }

    }

    /// <summary>
    /// The dictionary overloads reach Facebook only.
    /// </summary>
    public void SendEvent(string label, Dictionary<string, object> parameters, float value) {

        if (isEnabled && isInitialized) {
            facebookAnalyticsHandler.SendEvent(label, parameters, value);
        }

    }

    public void SendEvent(string label, Dictionary<string, object> parameters) {

        if (isEnabled && isInitialized) {
            facebookAnalyticsHandler.SendEvent(label, parameters);
        }

    }


    public void SetCustomDimension01(int value, Dictionary<string, int> dimension) {

        if (isEnabled && isInitialized) {
            gameAnalyticsHandler.SetCustomDimension01(value, dimension);
        }

    }

    public void SetCustomDimension02(int value, Dictionary<string, int> dimension) {

        if (isEnabled && isInitialized) {
            gameAnalyticsHandler.SetCustomDimension02(value, dimension);
        }

    }

    public void SetCustomDimension03(int value, Dictionary<string, int> dimension) {

        if (isEnabled && isInitialized) {
            gameAnalyticsHandler.SetCustomDimension03(value, dimension);
        }
    }

    /// <summary>
    /// Unity calls this on pause and on resume. The state is passed on only while enabled, so
    /// changes that happen while disabled never reach the Facebook handler.
    /// </summary>
    public void OnApplicationPause(bool paused) {

        if (isEnabled && isInitialized) {
            facebookAnalyticsHandler.OnApplicationPause(paused);
        }

    }

}
