using System.Diagnostics;

/// <summary>
/// Plays the game through the host's commands. Each launch is a new process, as for a player; the
/// launches of one player share a folder, and with it the PlayerPrefs and Facebook state files.
/// </summary>
public sealed class Player : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

    public string this[string file]
    {
        get => File.ReadAllText(Path.Combine(folder, file));
        set => File.WriteAllText(Path.Combine(folder, file), value);
    }

    /// <summary>
    /// A Facebook state whose account is user 7, with scores for users 1, 2, ... in that order.
    /// </summary>
    public void Facebook(bool session, params int[] scores) => this["facebook.json"] =
        $$"""{"appId":"1234","account":{"id":"7","name":"P7"},"session":{{(session ? "true" : "false")}},"scores":[{{string.Join(",", scores.Select((score, i) => $$"""{"id":"{{i + 1}}","name":"P{{i + 1}}","score":{{score}}}"""))}}]}""";

    public string Launch(params string[] commands)
    {
        ProcessStartInfo start = new("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["PLAYERPREFS_FILE"] = Path.Combine(folder, "playerprefs.json");
        start.Environment["FACEBOOK_STATE_FILE"] = Path.Combine(folder, "facebook.json");
        if (File.Exists(Path.Combine(folder, "about.txt"))) start.Environment["ABOUT_TEXT_FILE"] = Path.Combine(folder, "about.txt");
        using Process game = Process.Start(start)!;
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    /// <summary>
    /// What each `show` command printed.
    /// </summary>
    public static string[] Shown(string output) => output.Split("> show\n").Skip(1).Select(shown => shown.Split("\n> ")[0]).ToArray();

    public void Dispose() => Directory.Delete(folder, true);
}
