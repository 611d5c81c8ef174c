/*
 * Drives the menu scenes through Program's commands and checks the scene name, labels, saved
 * prefs, printed output and the viewport camera. Each test begins with Program.Start, whose one
 * frame builds the scene, then advances with Run, so every check follows at least one whole frame.
 * Mode buttons are checked with and without a saved CurrentLevel.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashOpensTheMainPageAfterOneSecond()
    {
        Program.Start("Splash");
        // Start already ran one frame. After 56 frames (about 0.93 s) the splash still shows, and
        // after 66 (1.1 s) the main page has loaded, which brackets a one-second delay plus the
        // frame that applies the load.
        Program.Run("wait 55");
        Assert.Equal("Splash", Scene);
        Program.Run("wait 10");
        Assert.Equal("MainPage", Scene);
    }

    [Fact]
    public void MainPageSpinsOpensBothModesAndQuitsOnEscape()
    {
        Program.Start("MainPage");
        float angle = Ring.transform.eulerAngles.z;
        Program.Run("wait 10");
        Assert.NotEqual(angle, Ring.transform.eulerAngles.z);
        Program.Run("Play_Click");
        Program.Run("wait");
        Assert.Equal("GamePlay", Scene);

        // No CurrentLevel is saved yet, so GameLevel_Click reads 0, overwrites this 4 with 1, and
        // the label shows level 1.
        GameLevel.level = 4;
        Program.Start("MainPage");
        Program.Run("GameLevel_Click");
        Program.Run("wait");
        Assert.Equal("Level : 1", Text("Level"));

        PlayerPrefs.SetInt("CurrentLevel", 3);
        Program.Start("MainPage");
        Program.Run("GameLevel_Click");
        Program.Run("wait");
        Assert.Equal("Level : 3", Text("Level"));

        Program.Start("MainPage");
        Program.Run("escape");
        Assert.True(Engine.Over);
    }

    [Fact]
    public void MainPageLinksOpenTheirAddresses()
    {
        Program.Start("MainPage");
        Assert.Contains("https://sites.google.com/view/", Printed("LeaderBoard_Click"));
        Assert.Contains("https://play.google.com/store/apps/developer?id=", Printed("MoreApps_Click"));
        Assert.Contains("https://play.google.com/store/apps/details?id=", Printed("RateIt_Click"));
    }

    [Fact]
    public void ShareHandsAndroidASendIntentWithTheStoreLinkThroughTheChooser()
    {
        Program.Start("MainPage");
        // The store address printed by RateIt_Click is the text the share intent must carry.
        string store = Printed("RateIt_Click").Replace("Open URL: ", "").Trim();
        string shared = Printed("Share");
        Assert.Contains("currentActivity.startActivity(createChooser(android.content.Intent[setAction(ACTION_SEND), setType(text/plain), putExtra(EXTRA_TEXT, " + store + ")]", shared);
    }

    [Fact]
    public void ViewportCameraFitsBetweenItsMarkersAndTurnsOffWhenOneIsHidden()
    {
        Program.Start("MainPage");
        Camera camera = GameObject.Find("Viewport").GetComponent<Camera>();
        // Matches the marker trace through the main camera: offset a quarter of the screen each
        // way and half its size.
        Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
        Assert.Equal(0.5f, camera.orthographicSize);
        Assert.True(camera.enabled);
        GameObject.Find("TopLeft").SetActive(false);
        Program.Run("wait");
        Assert.False(camera.enabled);
    }
}
