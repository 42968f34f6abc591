/*
 * Calls game scripts directly inside the test process through Host, with Console redirected to a
 * StringWriter so that ad-network, event and scene lines can be checked in order. The static
 * constructor points both state files at one temp folder for the whole class, so values that one
 * test saves through PlayerPrefs remain there for the other tests in the run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Parts of the game that no host command reaches, played through the host inside the test process.
/// </summary>
public class InProcessTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this writer holds only the current test's output.
    /// </summary>
    readonly StringWriter output = new();

    /// <summary>
    /// Runs before any instance, so the variables are set before PlayerPrefs reads its static path.
    /// </summary>
    static InProcessTests()
    {
        string folder = Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "playerprefs.json"));
        Environment.SetEnvironmentVariable("FACEBOOK_STATE_FILE", Path.Combine(folder, "facebook.json"));
    }

    public InProcessTests() => Console.SetOut(output);

    [Fact]
    public void BannerIsRequestedShownAndReachesTheAdNetwork()
    {
        Host.Start();
        GoogleMobileAdsDemoScript.Instance.HideBanner();
        GoogleMobileAdsDemoScript.Instance.ShowBanner();
        GoogleMobileAdsDemoScript.Instance.DestroyBanner();
        // The request, the loaded event and the shown line must appear in exactly this order.
        Assert.Contains("ad network: banner ca-app-pub-0000000000000000/0000000000 SmartBanner at Top requested; test devices SIMULATOR,0123456789ABCDEF0123456789ABCDEF; keywords game,zombie,apocalypse,ball,bubble; gender Unknown; birthday 1996-01-01; child-directed False; extras color_bg=9B30FF\nHandleAdLoaded event received.\nad network: banner shown\n", output.ToString());
        Assert.EndsWith("ad network: banner hidden\nad network: banner shown\nad network: banner destroyed\n", output.ToString());
    }

    [Fact]
    public void InterstitialOpensAndTheGameGoesToTheMainMenu()
    {
        Host.Start();
        Host.Run("load 6");
        GoogleMobileAdsDemoScript.Instance.ShowIntersitial();
        // LoadLevel only records a pending level, so a frame must run before scene 0 loads and
        // loadedLevel changes.
        Host.Frame();
        Assert.Contains("ad network: interstitial ca-app-pub-0000000000000000/1111111111 requested", output.ToString());
        Assert.Contains("ad network: interstitial opened\nHandleInterstitialClosing event received\nad network: interstitial closed\nscene 0 loaded\n", output.ToString());
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MissionsAreKeptAcrossLoadsAndStartAtLevelSix()
    {
        Host.Start();
        Host.Run("load 6");
        MissionManager missions = MissionManager.Instance;
        Host.Run("load 1");
        // The same non-null instance survives load 1, so the manager is kept rather than rebuilt
        // per scene.
        Assert.True(missions == MissionManager.Instance && missions != null);
        // Missions are indexed from level 6: level 6 is slot 0, level 30 is slot 24, and levels 5
        // and 31 fall outside the array.
        Assert.Same(missions.missions[0], missions.getMission(6));
        Assert.Same(missions.missions[24], missions.getMission(30));
        Assert.Throws<IndexOutOfRangeException>(() => missions.getMission(5));
        Assert.Throws<IndexOutOfRangeException>(() => missions.getMission(31));
    }

    [Fact]
    public void PromptButtonPulseStaysWhenThePromptHides()
    {
        PlayerPrefs.SetInt("LockOnFirstStart", 0);
        // GameLaunch 2 makes this the third launch, the one on which MenuTests expects the rating
        // prompt.
        PlayerPrefs.SetInt("GameLaunch", 2);
        Host.Start();
        Host.Run("tap Later");
        Host.Run("wait 0.2");
        Assert.False(Host.Find("Later").activeInHierarchy);
        // The prompt's Later button is inactive, yet its scale stays at 1.2 instead of resetting.
        Assert.Equal(1.2f, Host.Find("Later").transform.localScale.x);
    }
}
