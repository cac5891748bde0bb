/*
 * Main-menu controller reached through a static reference. It moves between panels, switching the
 * matching 3D preview box and camera move, and fades each newly shown panel in after an optional
 * wait. On start it applies the saved volume, keeps Android screens awake, caches an interstitial
 * and loads a bottom banner. Opening the exit panel shows the interstitial after a short delay,
 * removing the banner first. OnRaceStart picks the scene from tutorial progress and game mode.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;

public class UIManager : MonoBehaviour
{
    public static UIManager self;

    public GameObject m_MainPanel;
    public GameObject m_CharacterPanel;
    public GameObject m_CarPanel;
    public GameObject m_OptionPanel;
    public GameObject m_ShopPanel;
    public GameObject m_ChanllengePanel;
    public GameObject m_statPanel;
    public GameObject exitPanel;
    public GameObject aboutPanel;
    public GameObject helpPanel;
    public GameObject moreGamePanel;

    public GameObject m_LoadingPanel;

    public GameObject carBox;
    public GameObject characterBox;

    public BannerView bannerView;

    public string uid = "YOUR_ADMOB_BANNER_UNIT_ID";


    void Awake()
    {
        // Other scripts reach the menu through this static; only the latest instance to wake is
        // kept. The banner of a menu loaded before may still show (a race keeps it), so it is
        // handed on for QuestAds to release.
        if ((object)self != null)
            bannerView = self.bannerView;
        self = this;
        // Time scale persists across scene loads, so it is reset to 1 whenever the menu wakes.
        Time.timeScale = 1;
    }

    void Start()
    {
        // The saved volume applies to all audio through the global listener.
        AudioListener.volume = Data.Self.Volumn;
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android only, the screen is kept from dimming.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        QuestAds();
    }

    /// <summary>
    /// Each call caches the home-screen interstitial again and replaces the banner with a newly
    /// requested one.
    /// </summary>
    public void QuestAds()
    {
        //大banner
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);

        // A banner still showing is destroyed before a new one takes its place.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = new BannerView(uid, AdSize.Banner, AdPosition.Bottom);
        //AdMob发送请求
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        // On the first launch (AppOpenTime at most 1) the isOpenApp flag is cleared once.
        if (Data.Self.AppOpenTime <= 1 && Data.Self.isOpenApp)
        {
            Data.Self.isOpenApp = false;
        }
    }

    void Update()
    {
        // Escape, also the Android back key, toggles the exit panel only while the main panel is
        // visible.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_MainPanel.activeSelf == true)
            {
                ShowExit();
            }
        }
    }

    /// <summary>
    /// Toggles the exit panel; only opening it queues an interstitial 0.2 s later.
    /// </summary>
    public void ShowExit()
    {
        exitPanel.SetActive(!exitPanel.activeSelf);
        if (exitPanel.activeSelf)
            ShowInterstitialDelay(0.2f,ChartboostSDK.CBLocation.HomeScreen);
    }

    /// <summary>
    /// Shows loading before the async load. The tutorial scene loads until the tutorial is
    /// complete, then build index 1 for GameMode 0 and 2 for any other mode.
    /// </summary>
    public void OnRaceStart()
    {
        m_CarPanel.SetActive(false);
        m_LoadingPanel.SetActive(true);
        if (!Data.Self.IsTutorialComplete)
        {
            Application.LoadLevelAsync("teach");
        }
        else
        {
            if (Data.Self.GameMode == 0)
            {
                Application.LoadLevelAsync(1);
            }
            else
            {
                Application.LoadLevelAsync(2);
            }
        }
    }
    /// <summary>
    /// Normal-mode entry to character select: GameMode 0 is what OnRaceStart later reads to pick
    /// the scene.
    /// </summary>
    public void MainToCharacter()
    {
        m_MainPanel.SetActive(false);
        m_CharacterPanel.SetActive(true);
        characterBox.SetActive(true);
        carBox.SetActive(false);
        // The character panel waits 1 s before fading in, while the camera moves.
        FadeInPanel(m_CharacterPanel, 1);
        UICameraController.self.MainToCharacter();
        Data.Self.GameMode = 0;

        if (Data.Self.RemoveAdDay == DateTime.Now.DayOfYear)
            return;
    }
    public void ChallengeToCharacter()
    {
        m_ChanllengePanel.SetActive(false);
        m_CharacterPanel.SetActive(true);
        characterBox.SetActive(true);
        carBox.SetActive(false);
        FadeInPanel(m_CharacterPanel, 1);
        UICameraController.self.MainToCharacter();
        // Challenge entry: GameMode 1 makes OnRaceStart load build index 2.
        Data.Self.GameMode = 1;
    }
    public void CharacterToMain()
    {
        m_MainPanel.SetActive(true);
        m_CharacterPanel.SetActive(false);

        FadeInPanel(m_MainPanel, 1);
        UICameraController.self.CharacterToMain();
    }
    public void CharacterToCar()
    {
        // The preview boxes swap with the panels, car box on and character box off.
        m_CharacterPanel.SetActive(false);
        m_CarPanel.SetActive(true);
        characterBox.SetActive(false);
        carBox.SetActive(true);

        FadeInPanel(m_CarPanel, 1);
        UICameraController.self.CharacterToCar();
    }
    public void CarToCharacter()
    {
        m_CharacterPanel.SetActive(true);
        m_CarPanel.SetActive(false);
        carBox.SetActive(false);
        characterBox.SetActive(true);

        FadeInPanel(m_CharacterPanel, 1);
        UICameraController.self.CarToCharacter();
    }
    public void MainToChallenge()
    {
        m_MainPanel.SetActive(false);
        m_ChanllengePanel.SetActive(true);
        // Panels without a camera move fade in with no wait.
        FadeInPanel(m_ChanllengePanel, 0);
    }
    public void ChallengeToMain()
    {
        m_MainPanel.SetActive(true);
        m_ChanllengePanel.SetActive(false);
        FadeInPanel(m_MainPanel, 0);

        if (Data.Self.RemoveAdDay == DateTime.Now.DayOfYear)
            return;
    }

    /// <summary>
    /// 打开游戏官方网页
    /// </summary>
    public void OpenHomePage()
    {
        Application.OpenURL("http://www.obvanex.example");
    }
    /// <summary>
    /// 评价游戏
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.obvanex.motostriker");
    }
    public void MainToOption()
    {
        m_MainPanel.SetActive(false);
        m_OptionPanel.SetActive(true);
        FadeInPanel(m_OptionPanel, 0);
    }
    public void OptionToMain()
    {
        m_MainPanel.SetActive(true);
        m_OptionPanel.SetActive(false);
        FadeInPanel(m_MainPanel, 0);
    }
    public void MainToShop()
    {
        m_MainPanel.SetActive(false);
        m_ShopPanel.SetActive(true);
        FadeInPanel(m_ShopPanel, 0);
    }
    public void ShopToMain()
    {
        m_ShopPanel.SetActive(false);
        m_MainPanel.SetActive(true);
        FadeInPanel(m_MainPanel, 0);
    }
    public void MainToStat()
    {
        m_MainPanel.SetActive(false);
        m_statPanel.SetActive(true);
        FadeInPanel(m_statPanel, 0);
    }
    public void StatToMain()
    {
        m_statPanel.SetActive(false);
        m_MainPanel.SetActive(true);
        FadeInPanel(m_MainPanel, 0);
    }

    public void MainToHelp()
    {
        m_MainPanel.SetActive(false);
        helpPanel.SetActive(true);
        FadeInPanel(helpPanel, 0);
    }
    public void HelpToMain()
    {
        m_MainPanel.SetActive(true);
        helpPanel.SetActive(false);
        FadeInPanel(m_MainPanel, 0);
    }
    public void MainToAbout()
    {
        m_MainPanel.SetActive(false);
        aboutPanel.SetActive(true);
        FadeInPanel(aboutPanel, 0);
    }

    public void AboutToMain()
    {
        m_MainPanel.SetActive(true);
        aboutPanel.SetActive(false);
        FadeInPanel(m_MainPanel, 0);
    }
    public void MainToMoreGame()
    {
        Application.OpenURL("http://apps.elderel.example/");
    }
    public void MoreGameToMain()
    {
        m_MainPanel.SetActive(true);
        moreGamePanel.SetActive(false);
        FadeInPanel(m_MainPanel, 0);
    }

    /// <summary>
    /// The fade runs as a coroutine, so the panel switch returns at once.
    /// </summary>
    private void FadeInPanel(GameObject panelObj, float waitTime)
    {
        StartCoroutine(ExecuteFadeInPanel(panelObj, waitTime));
    }

    private IEnumerator ExecuteFadeInPanel(GameObject panelObj,float waitTime)
    {
        // The panel must carry a UIPanel. Alpha is zeroed before the wait, so the panel stays
        // hidden during the delay.
        UIPanel panel = panelObj.GetComponent<UIPanel>();
        panel.alpha = 0;
        yield return new WaitForSeconds(waitTime);
        // Alpha rises by deltaTime each frame, so a full fade lasts about one second, e.g. about
        // 60 frames at 60 fps.
        while (panel.alpha < 1)
        {
            panel.alpha += Time.deltaTime;
            // Yielding a plain value resumes the coroutine on the next frame.
            yield return 1;
        }
    }

    public void ShowInterstitialDelay(float waitTime, ChartboostSDK.CBLocation location)
    {
        StartCoroutine(ExecuteInterstitialDelay(waitTime,location));
    }

    /// <summary>
    /// The banner is destroyed and cleared before the interstitial shows; the next QuestAds call
    /// then creates a fresh one.
    /// </summary>
    private IEnumerator ExecuteInterstitialDelay(float waitTime, ChartboostSDK.CBLocation location)
    {
        yield return new WaitForSeconds(waitTime);

        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
        ChartboostSDK.Chartboost.showInterstitial(location);
    }

    private void ShowTapjoyOffer()
    {
        
    }

    void OnApplicationFocus(bool focus)
    {
    }
}
