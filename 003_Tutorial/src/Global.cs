using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Facebook.Unity;
using UnityEngine.AddressableAssets;
using Debug = UnityEngine.Debug;

public class Global : MonoBehaviour
{
    #region variables

    [NonSerialized] public Action<bool> OnApplicationPaused;
    public Language[] supportedLanguages;
    public Language language;
    public Vector3 asteroidPosition;

    public AssetReference GroundSelectionIcon;
    public AssetReference GroundEraserIcon;
    public AssetReference ForestIcon;
    public AssetReference MountainIcon;
    public AssetReference ObstacleEraserIcon;

    public ObstacleView forestObstaclePrefab;
    public ObstacleView mountainObstaclePrefab;
    public BuildingMarker buildingMarkerPrefab;
    public BuildingMarker buildingDeleteMarkerPrefab;

    public BuildingViewProxy buildingPrefab;
    public EngineersBuildingViewProxy engineersBuildingPrefab;
    public ConveyorView conveyorPrefab;

    public AnimationCallback buildFx;
    public AnimationCallback destroyFx;
    public AnimationCallback startFx;
    public Animator buildingStatusZzzPrefab;
    public GameObject buildingStatusSparksPrefab;
    public GameObject buildingStatusLightningPrefab;
    public GameObject buildingStatusSmokePrefab;
    public GameObject buildingStatusExclPrefab;

    public Sprite moneyIcon;
    public Sprite scienceIcon;

    public AssetReference x2Fx, adFx, superShipPrefab;

    public AssetReference fieldFull;
    public AssetReference[] fieldInnerCorners, fieldOuterCorners;
    public AssetReference[] fieldHorizontalLines, fieldVerticalLines;

    public AssetReference lineFull;
    public AssetReference[] lineInnerCorners, lineOuterCorners;
    public AssetReference[] lineHorizontalLines, lineVerticalLines;

    public SkinData skin1, skin2, skin3, skinLine;

    public PlayerPreferences preferences;

    public PlatformConfig platformConfig { get; set; }
    private static Global _instance;
    private static bool applicationIsQuitting;
    private DateTime nextAdsShowTime;
    
    public Material font2White;
    public Material font2RedRed;
    
    private float highFpsActivationTime;
    private bool isHighFpsEnabled;

    #endregion

    public AssetReference GetToolIcon(MapDrawerTool tool)
    {
        switch (tool)
        {
            case MapDrawerTool.GROUND:
                return GroundSelectionIcon;
            case MapDrawerTool.GROUND_ERASER:
                return GroundEraserIcon;
            case MapDrawerTool.FOREST:
                return ForestIcon;
            case MapDrawerTool.MOUNTAIN:
                return MountainIcon;
            case MapDrawerTool.OBSTACLE_ERASER:
                return ObstacleEraserIcon;
            default:
                throw new Exception();
        }
    }

    public Action<string> OnDataLoaded;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        InitFacebook();
    }

    public DateTime firstStartDateTime { get; set; }


    private void Init()
    {
        // A Global made without its scene offers the languages that the texts have.
        if (supportedLanguages == null || supportedLanguages.Length == 0)
            supportedLanguages = new[] { Language.en, Language.ru, Language.de, Language.pt, Language.pt4br, Language.es, Language.es4mx, Language.fr };
        // The split test's group is drawn once (and kept) before anything asks for it.
        SplitTest.preInit();
        Notifications.init();
        firstStartDateTime = loadFirstStartDateTime();
        nextAdsShowTime = loadDate("nextAdsShowTime", DateTime.MinValue);
        var configResources = Resources.Load<PlayerPreferences>("PlayerPreferences/PlayerPreferences");
        if (configResources == null)
            configResources = ScriptableObject.CreateInstance<PlayerPreferences>();
        if (DateTime.Now.Subtract(firstStartDateTime).TotalDays >= configResources.installTime
            || PlayerPrefs.GetInt("FirstStart", 0) == 1)
        {
            var configLibrary = Resources.Load<ConfigLibrary>("Remote/RemoteConfigLibrary");
            if (configLibrary == null)
                configLibrary = ScriptableObject.CreateInstance<ConfigLibrary>();

            for (var i = 0; i < configLibrary.playerPreferences.Length; i++)
                if (PlayerPrefs.GetInt("FirstStart", 0) == 1)
                {
                    if(configLibrary.playerPreferences[i].saveOnInstallTime || configLibrary.playerPreferences[i].saveOnFirstStart)
                        preferences = configLibrary.playerPreferences[i];
                } else
                {
                    if (configLibrary.playerPreferences[i].saveOnInstallTime)
                        preferences = configLibrary.playerPreferences[i];
                }
        }else
        {
            preferences = configResources;
        }

        if (preferences == null)
            preferences = configResources;
        Debug.Log("Player preferences: " + JsonUtility.ToJson(preferences));
    }

    /// <summary>The first start's time, stored on the first start (or from install attribution).</summary>
    private static DateTime loadFirstStartDateTime()
    {
        if (!PlayerPrefs.HasKey(Settings.PLAYER_PREFS_FIRST_START_DATETIME))
            PlayerPrefs.SetString(Settings.PLAYER_PREFS_FIRST_START_DATETIME, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));

        return loadDate(Settings.PLAYER_PREFS_FIRST_START_DATETIME, DateTime.Now);
    }

    private static DateTime loadDate(string key, DateTime fallback)
    {
        return DateTime.TryParse(PlayerPrefs.GetString(key, ""), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date)
            ? date
            : fallback;
    }

    public void showAds()
    {
        if (DateTime.Now < nextAdsShowTime)
            return;

        Ads.ShowInterstitial(Ads.DEFAULT_INTERSTITIAL_AD);
        var rnd = new System.Random().Next(10, 50);
        nextAdsShowTime =
            DateTime.Now.AddSeconds(preferences.adBetweenShow +
                                    rnd);
        PlayerPrefs.SetString("nextAdsShowTime", nextAdsShowTime.ToString("o", CultureInfo.InvariantCulture));
    }

    private void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }

    /// <summary>The game goes to the background (its notifications are scheduled) or comes back (they are cancelled).</summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        Debug.LogWarning("pauseStatus" + pauseStatus);
        
        OnApplicationPaused?.Invoke(pauseStatus);
        if (pauseStatus)
            Notifications.schedule();
        else
            Notifications.cancelAll();
    }

    private void InitFacebook()
    {
        if (!FB.IsInitialized)
            FB.Init(() => { FB.ActivateApp(); });
        else
            FB.ActivateApp();
    }

    private void OnDestroy()
    {
        FB.LogOut();
    }


    public static Global instance {
        get {
            if (_instance == null)
            {
                _instance = new GameObject("Global").AddComponent<Global>();
                _instance.Init();
            }

            return _instance;
        }
    }

    public void OnDownloadData(string str)
    {
        Debug.LogWarning(str);
        StartCoroutine(DownloadCoroutine(str));
    }

    public void activateHighFps()
    {
        if (!isHighFpsEnabled)
            Application.targetFrameRate = 120;

        isHighFpsEnabled = true;
        highFpsActivationTime = 0;
    }

    private void Update()
    {
        if (isHighFpsEnabled && highFpsActivationTime > preferences.deactivateHighFpsInsconds)
        {
            isHighFpsEnabled = false;
            highFpsActivationTime = 0;
            Application.targetFrameRate = 100;
        }

        highFpsActivationTime += Time.deltaTime;
    }

    private IEnumerator DownloadCoroutine(string url)
    {
        var specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        var saveDir = specialFolder + @"/Melleno/Dawn of titans";
        System.IO.Directory.CreateDirectory(saveDir);

        var www = new WWW(url);
        while (!www.isDone)
            yield return www;

        if (www.isDone && www.bytes.Length > 0 && string.IsNullOrEmpty(www.error))
        {
            var imageName = url.Substring(url.LastIndexOf('/') + 1);
            var imagePath = saveDir + '/' + imageName;
            System.IO.File.WriteAllBytes(imagePath, www.bytes);
            Debug.LogWarning(imagePath);
            yield return new WaitForSeconds(5);
        }
    }

    public async Task UploadDatabase(string save)
    {
    }

    #region loadRemoteConfig

    public void loadRemoteConfig()
    {
        StartCoroutine(asyncLoadRemoteConfig());
    }

    private int parseVersion(string ver)
    {
        var parts = ver.Split('.');
        var versionCode = 0;
        for (var i = 0; i < parts.Length; i++)
            versionCode += Int32.Parse(parts[i]) * (int) Math.Pow(10, 2 - i);
        
        return versionCode;
    }

    IEnumerator asyncLoadRemoteConfig()
    {
        var resourcesPref = Resources.Load<PlayerPreferences>("PlayerPreferences/PlayerPreferences");

        var fileName = "PlayerPreferences.json";
#if UNITY_ANDROID && !UNITY_EDITOR
        var url = "https://config.example/config/android/" + fileName + "?" +
                  UnityEngine.Random.Range(0, int.MaxValue);
#else
        var url = "https://config.example/config/stores/google/" + fileName + "?" +
                  UnityEngine.Random.Range(0, int.MaxValue);
#endif
        Debug.Log(url);
        var www = UnityWebRequest.Get(url);
        
        BlockingLoading.instance.show();
        yield return www.SendWebRequest();
        BlockingLoading.instance.hide();
        
        if (www.isNetworkError || www.isHttpError)
            Debug.Log(www.error);
        else
           
        {
            var JSONString = www.downloadHandler.text;

#if UNITY_EDITOR || true

            Debug.Log(JSONString);

#endif

            var config = parsePreferences(JSONString);
            if (config == null)
                yield break;
            checkVersion(JsonUtility.FromJson<RemoteConfig>(JSONString));
            if (string.IsNullOrEmpty(config.externalSkibsNames))
            {
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("ExternalSkibNames")))
                    Debug.LogError("Missing external skib name");
                else
                {
                    config.externalSkibsNames = PlayerPrefs.GetString("ExternalSkibNames");
                    Debug.LogWarning("External skib name taken from prefs " + config.externalSkibsNames);
                }
            }
            else
            {
                PlayerPrefs.SetString("ExternalSkibNames", config.externalSkibsNames);
            }
            
#if UNITY_EDITOR
            Debug.LogWarning("Material " + config.externalSkibsNames);
#endif
            config.restart = true;
         
                preferences = config;
            Debug.Log("Player preferences from the remote config: " + JsonUtility.ToJson(preferences));
        }
    }

    /// <summary>The config of this platform; the update prompt when this version is older than its min_version.</summary>
    private void checkVersion(RemoteConfig remote)
    {
        platformConfig = Application.platform == RuntimePlatform.IPhonePlayer ? remote.ios : remote.google;
        if (!string.IsNullOrEmpty(platformConfig?.min_version) && parseVersion(Application.version) < parseVersion(platformConfig.min_version))
            UpdateGameSimpleUI.Show();
    }

    /// <summary>
    /// The preferences in a remote config, over a copy of the current ones (a value the config leaves out keeps its
    /// current value); null when the text is no such JSON, so the current ones stay.
    /// </summary>
    private PlayerPreferences parsePreferences(string json)
    {
        var config = preferences != null ? Instantiate(preferences) : ScriptableObject.CreateInstance<PlayerPreferences>();
        try
        {
            JsonUtility.FromJsonOverwrite(json, config);
        }
        catch (ArgumentException e)
        {
            Debug.LogWarning("Remote config not applied: " + e.Message);
            return null;
        }

        return string.IsNullOrWhiteSpace(json) ? null : config;
    }

    #endregion

    /// <summary>The player's token on the data backend, sent with DownloadDatabase.</summary>
    public string backendToken { get; set; }

    public async Task<string> DownloadDatabase()
    {
        var url =
            "https://backend.example/api/getphp.php?" + "token=" +
            backendToken;

        var www = UnityWebRequest.Get(url);

        await www.SendWebRequest();
        

        return www.downloadHandler.text;
    }

    public Coroutine invokeWithDelay(float delay, Action action)
    {
        return StartCoroutine(coroDelay(delay, action));
    }

    public void stopInvoke(Coroutine coro)
    {
        if (coro == null)
            return;

        StopCoroutine(coro);
    }

    private static IEnumerator coroDelay(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);

        action();
    }
}
