/*
 * Checks the main menu and the scenes around it by launching the game through Player with scripted
 * host commands and reading each show dump. The tests cover the best score, the rating prompt
 * counted over launches, the store links, level and difficulty locks from saved progress, Escape
 * navigation, the scrolling about text, and the background and face animations. State goes in
 * through playerprefs.json, facebook.json and about.txt in the Player's folder, and saved values
 * are read back from the same files after a launch.
 */
using Xunit;

public class MenuTests : IDisposable
{
    readonly Player player = new();

    public void Dispose() => player.Dispose();

    [Fact]
    public void BestScoreIsShownAndReadAgainAfterTwoSeconds()
    {
        player["playerprefs.json"] = """{"BestScore":42}""";
        // User 7 has 99 on Facebook, above the local 42; after two seconds the label has been
        // re-read and shows 99.
        player.Facebook(true, 10, 10, 10, 10, 10, 10, 99);
        string[] shown = Player.Shown(player.Launch("show", "wait 2", "show"));
        Assert.Contains("Score (0, 4) text \"Best Scores: 42\"", shown[0]);
        Assert.Contains("Score (0, 4) text \"Best Scores: 99\"", shown[1]);
    }

    [Fact]
    public void RatingPromptShowsOnEveryThirdLaunchUntilNever()
    {
        // All nine launches share one folder, so the launch count accumulates. The prompt shows on
        // launches 3 and 6, and Never tapped on launch 6 keeps it away on launch 9.
        for (int launch = 1; launch <= 9; launch++)
        {
            string output = player.Launch(launch == 6 ? new[] { "show", "tap Never", "load 1", "load 0" } : new[] { "show" });
            // One GameStart screen per launch, even on launch 6, where scene 0 is left and loaded
            // again.
            Assert.Single(output.Split("analytics screen GameStart").Skip(1));
            Assert.Equal(launch == 3 || launch == 6, Player.Shown(output)[0].Contains("MSGbox/Never (-3, -1) sprite Never collider on"));
        }
    }

    [Fact]
    public void PromptButtonsNeverLaterAndYes()
    {
        string[] outputs = new[] { "Never", "Later", "Yes" }.Select(choice => {
            // Each choice restarts from GameLaunch 2, so its launch is a prompting one.
            player["playerprefs.json"] = """{"GameLaunch":2}""";
            string output = player.Launch("tap " + choice, "show");
            Assert.DoesNotContain("MSGbox/", Player.Shown(output)[0]);
            // Never and Yes save NeverShow 1; Later saves nothing, so the prompt can return.
            Assert.Equal(choice != "Later", player["playerprefs.json"].Contains("\"NeverShow\":1"));
            return output;
        }).ToArray();
        Assert.Contains("analytics event Ocena/Never", outputs[0]);
        Assert.DoesNotContain("analytics event", outputs[1]);
        Assert.Contains("analytics event Ocena/Yes", outputs[2]);
        Assert.Contains("open market://details?id=com.example.game", outputs[2]);
    }

    [Fact]
    public void MoreGamesOpensTheStoreOrTheFirstChooser()
    {
        // MoreGamesLink opens the other game's store page; MoreGames logs a click and loads scene
        // 1.
        string output = player.Launch("tap MoreGamesLink", "tap MoreGames");
        Assert.Contains("analytics event MoreGames/com.example.othergame\nopen market://details?id=com.example.othergame", output);
        Assert.Contains("analytics event MoreGames/Click", output);
        Assert.Contains("scene 1 loaded", output);
    }

    [Fact]
    public void LevelsUnlockBySavedProgress()
    {
        string[] shown = Player.Shown(player.Launch("show"));
        // With no saved progress, only Easy is open: its lock mask is hidden and its collider on,
        // while Normal shows its lock and has no collider.
        Assert.Contains("Menu/Easy (-4, -2) sprite Easy collider on\nMenu/Easy/LockMask (-4, -2) sprite lock hidden\nMenu/Normal (-2, -2) sprite Normal collider off\nMenu/Normal/LockMask (-2, -2) sprite lock\n", shown[0]);

        // LastUnlockedLevel 16 opens Midly and is saved as LastUnlockedDificulty 3. Scene 1 has
        // all five level buttons open, while scene 3 has only Level1, so tapping Level2 is
        // refused.
        player["playerprefs.json"] = """{"LastUnlockedLevel":16}""";
        string output = player.Launch("show", "load 1", "show", "load 3", "show", "tap Level2");
        shown = Player.Shown(output);
        Assert.Contains("Menu/Midly (0, -2) sprite Midly collider on\nMenu/Midly/LockMask (0, -2) sprite lock hidden\nMenu/Hard (2, -2) sprite Hard collider off", shown[0]);
        Assert.Contains("\"LastUnlockedDificulty\":3", player["playerprefs.json"]);
        Assert.Equal(5, shown[1].Split('\n').Count(line => line.StartsWith("Chooser/Level") && line.EndsWith(" collider on")));
        Assert.Contains("Chooser/Level1 (-4, -2) sprite Level1 collider on\nChooser/Level1/LockMask (-4, -2) sprite lock hidden\nChooser/Level2 (-2, -2) sprite Level2 collider off", shown[2]);
        Assert.Contains("Level2 can't be tapped", output);
    }

    [Fact]
    public void EscapeGoesBackAndQuitsFromTheMainMenu()
    {
        // From 7, Escape goes to 1 and then to 0, and from 26 it goes to 5. Scene 31 returns to 0
        // through its About tap and through Escape. Escape on 0 quits, so the final show is never
        // echoed.
        string output = player.Launch("load 7", "key escape", "key escape", "load 26", "key escape", "load 31", "tap About", "load 31", "key escape", "key escape", "show");
        string[] scenes = { "0", "7", "1", "0", "26", "5", "31", "0", "31", "0" };
        Assert.Equal(scenes.Select(scene => "scene " + scene + " loaded").Append("quit"), output.Split('\n').Where(line => line.EndsWith(" loaded") || line == "quit"));
        Assert.DoesNotContain("> show", output);
    }

    [Fact]
    public void AboutTextScrollsByItselfToItsEnd()
    {
        // Forty one-number lines at a line height of 16 give the 640-pixel view height checked
        // below.
        player["about.txt"] = string.Join("\n", Enumerable.Range(1, 40));
        string output = player.Launch("load 31", "wait 5", "show", "wait 30", "show", "button Main Menu");
        string[] shown = Player.Shown(output);
        // After 5 s the view has scrolled 50.2 of its 200-pixel limit, which is 640 minus the
        // visible height clamped in BeginScrollView; after 35 s it is held at 200.
        Assert.Contains("gui scroll view at 50.2 of 640\ngui label \"1\\n2\\n3", shown[0]);
        Assert.Contains("gui button \"Main Menu\"", shown[0]);
        Assert.Contains("gui scroll view at 200 of 640", shown[1]);
        Assert.Single(output.Split("banner hidden").Skip(1));
        // The host's button command clicks a GUI button by its text, and that click loads scene 0.
        Assert.Contains("> button Main Menu\nscene 0 loaded\n", output);
    }

    [Fact]
    public void BackgroundPiecesMoveLeftAndTheLeftmostWrapsAround()
    {
        string[] shown = Player.Shown(player.Launch("show", "wait 7", "show"));
        // Each piece moves 14 units in 7 s, 2 per second. Background1 would be at -14.04 but sits
        // at 15.96, 30 units further right, the span of three pieces placed 10 apart.
        Assert.Contains("Background/Background1 (-0.04, 0) sprite background\nBackground/Background2 (9.96, 0) sprite background\nBackground/Background3 (19.96, 0)", shown[0]);
        Assert.Contains("Background/Background1 (15.96, 0) sprite background\nBackground/Background2 (-4.04, 0) sprite background\nBackground/Background3 (5.96, 0)", shown[1]);
    }

    [Fact]
    public void EyesAndMouthLoopTheirTextures()
    {
        // Dumps at 0, 3, 3.5 and 4 s: the eyes show eyes2 only at 3 s, and the mouth goes mouth2,
        // mouth3, then back to mouth1.
        string[] shown = Player.Shown(player.Launch("show", "wait 3", "show", "wait 0.5", "show", "wait 0.5", "show"));
        string[] eyes = { "eyes1", "eyes2", "eyes1", "eyes1" }, mouth = { "mouth1", "mouth2", "mouth3", "mouth1" };
        for (int i = 0; i < 4; i++)
            Assert.Contains("Character/Eyes (4, 1) texture " + eyes[i] + "\nCharacter/Mouth (4, 0) texture " + mouth[i], shown[i]);
    }
}
