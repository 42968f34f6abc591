/*
 * Drives the game's Facebook features end to end: each test seeds facebook.json, and sometimes
 * playerprefs.json, through Player, launches the game as a fresh process with a script of host
 * commands, and checks both the lines the Facebook layer logs and the scene dumps each show
 * command prints. A Player's launches share one folder, so a second Launch in the same test sees
 * whatever session and scores the first one saved, and several tests rely on that carry-over.
 */
using Xunit;

public class FacebookTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own temp folder, deleted in
    /// Dispose.
    /// </summary>
    readonly Player player = new();

    public void Dispose() => player.Dispose();

    [Fact]
    public void ButtonShowsAfterInitOnTheMainMenuOnly()
    {
        // Dumps are taken before init has finished, after it, on scene 1, and back on scene 0.
        string output = player.Launch("show", "wait 0.1", "show", "load 1", "wait 0.1", "show", "load 0", "wait 0.1", "show");
        string[] shown = Player.Shown(output);
        // Splitting on the init line and skipping the text before the first match leaves one piece
        // per occurrence, so Single proves init ran once although scene 0 was loaded twice.
        Assert.Single(output.Split("FB.Init app").Skip(1));
        Assert.Contains("FacebookButton (-6, 3) sprite fbLogo hidden collider off", shown[0]);
        Assert.Contains("FacebookButton (-6, 3) sprite fbLogo collider on", shown[1]);
        Assert.Contains("FacebookButton (-6, 3) sprite fbLogo hidden collider off", shown[2]);
        Assert.Contains("FacebookButton (-6, 3) sprite fbLogo collider on", shown[3]);
    }

    [Fact]
    public void LoginShowsThePodiumAndACancelledLoginKeepsTheLogo()
    {
        // No saved session, so here the login comes from the tap rather than from init.
        player.Facebook(false, 10);
        string output = player.Launch("wait 0.1", "tap FacebookButton", "wait 0.1", "show");
        Assert.Contains("FB.Login asks for user_status,user_friends,publish_actions", output);
        Assert.Contains("FB.API GET /1234/scores", output);
        Assert.Contains("FB.PublishInstall app 1234", output);
        Assert.Contains("FacebookButton (-6, 3) sprite podium collider on", Player.Shown(output)[0]);
        // The session is written back to facebook.json, so a later launch would start logged in.
        Assert.Contains("\"session\": true", player["facebook.json"]);

        // This state has only the app id and no account, so the tap's login ends without a
        // session: the logo stays and no scores are requested.
        player["facebook.json"] = """{"appId":"1234"}""";
        output = player.Launch("wait 0.1", "tap FacebookButton", "wait 0.1", "show");
        Assert.Contains("FacebookButton (-6, 3) sprite fbLogo collider on", Player.Shown(output)[0]);
        Assert.DoesNotContain("FB.API", output);
    }

    [Fact]
    public void SavedSessionPreloadsScores()
    {
        player.Facebook(true, 10);
        string output = player.Launch("wait 0.1", "show");
        Assert.Contains("FB.Init completed: Is user logged in? True", output);
        Assert.Contains("FB.API GET /1234/scores", output);
        Assert.Contains("FacebookButton (-6, 3) sprite podium collider on", Player.Shown(output)[0]);
    }

    [Fact]
    public void LeaderboardShowsTheTopFiveAndThePlayersOwnPlace()
    {
        // Users P1 to P8 get these scores, and the player P7 has 30. In descending order: P2 90,
        // P4 80, P6 70, P5 60, P8 50, P3 40, P7 30, P1 20. The top five plus P7 in seventh place
        // give the rows checked below.
        player.Facebook(true, 20, 90, 40, 80, 60, 70, 30, 50);
        string output = player.Launch("show", "wait 0.1", "tap FacebookButton", "wait 2", "show", "tap FacebookButton");
        string[] shown = Player.Shown(output);
        Assert.Contains("Loading (-60, 0) text \"Loading\"", shown[0]);
        Assert.Contains("LeaderBoard (0, 0)", shown[1]);
        Assert.DoesNotContain("Loading", shown[1]);
        string[] rows = { "1.", "P2", "90", "2.", "P4", "80", "3.", "P6", "70", "4.", "P5", "60", "5.", "P8", "50", "7.", "P7", "30" };
        // Only Entry lines carrying text are kept, and the text between the first pair of quotes
        // is compared, giving place, name and score for each row in order.
        Assert.Equal(rows, shown[1].Split('\n').Where(line => line.Contains("/Entry") && line.Contains(" text ")).Select(line => line.Split('"')[1]));
        Assert.Contains("Photo6 (-2, -2) sprite http://graph.facebook.com/7/picture", shown[1]);
        // One scores request in the whole launch: the one logged at init for the saved session;
        // opening the board and the final tap send no other.
        Assert.Single(output.Split("FB.API GET").Skip(1));

        // P7's 95 now ranks first, so Entry1 shows user 7's picture and Entry6 goes to the sixth
        // score: 95, 90, 80, 70, 60, 50 ends with P8.
        player.Facebook(true, 20, 90, 40, 80, 60, 70, 95, 50);
        shown = Player.Shown(player.Launch("wait 0.1", "tap FacebookButton", "wait 2", "show"));
        Assert.Contains("Place1 (-3, 3) text \"1.\"\nFacebook/LeaderBoard/Entry1/Photo1 (-2, 3) sprite http://graph.facebook.com/7/picture", shown[0]);
        Assert.Contains("Place6 (-3, -2) text \"6.\"\nFacebook/LeaderBoard/Entry6/Photo6 (-2, -2) sprite http://graph.facebook.com/8/picture", shown[0]);

        // A session with no scores list: two scores requests are logged here, against one in the
        // first launch above, where the state held scores.
        player["facebook.json"] = """{"account":{"id":"7","name":"P7"},"session":true}""";
        output = player.Launch("wait 0.1", "show", "tap FacebookButton");
        Assert.DoesNotContain("Loading", Player.Shown(output)[0]);
        Assert.Equal(2, output.Split("FB.API GET").Length - 1);
    }

    [Fact]
    public void HigherLocalBestIsPostedAndOnlyThePlayersRowTakesIt()
    {
        // A local best of 500 is above every Facebook score, including P7's 30.
        player["playerprefs.json"] = """{"BestScore":500}""";
        player.Facebook(true, 90, 80, 70, 60, 50, 40, 30);
        string shown = Player.Shown(player.Launch("wait 0.1", "tap FacebookButton", "wait 2", "show"))[0];
        Assert.Contains("\"score\": 500", player["facebook.json"]);
        // Name1 and Score1 are consecutive dump lines of the same entry, so P7 is ranked first
        // with the posted 500.
        Assert.Contains("Name1 (0, 3) text \"P7\"\nFacebook/LeaderBoard/Entry1/Score1 (3, 3) text \"500\"", shown);

        // No score is listed for user 7 now, so no row is the player's and the top rows keep their
        // own 90 and 80.
        player.Facebook(true, 90, 80);
        shown = Player.Shown(player.Launch("wait 0.1", "tap FacebookButton", "wait 2", "show"))[0];
        Assert.Contains("Score1 (3, 3) text \"90\"", shown);
        Assert.Contains("Score2 (3, 2) text \"80\"", shown);
        // Facebook() rewrote the file without 500, so this value was posted again during the
        // launch.
        Assert.Contains("\"score\": 500", player["facebook.json"]);
    }

    [Fact]
    public void BackSlidesTheLeaderboardOut()
    {
        player.Facebook(true, 10);
        // 0.06 s after Back the board still prints at x 0; two seconds later it has reached x -60.
        string[] shown = Player.Shown(player.Launch("wait 0.1", "tap FacebookButton", "wait 2", "tap Back", "wait 0.06", "show", "wait 2", "show"));
        Assert.Contains("LeaderBoard (0, 0)", shown[0]);
        Assert.Contains("LeaderBoard (-60, 0)", shown[1]);
    }

    [Fact]
    public void InviteAsksForAnAppRequest()
    {
        // No wait for init is needed: the request is logged from the very first command.
        string output = player.Launch("tap Invite");
        Assert.Contains("FB.AppRequest \"Challenge me in this cool game\" filters [\"all\",\"app_users\",\"app_non_users\"] to friends the user picks max none data {}", output);
    }
}
