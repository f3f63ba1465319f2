using System.Collections.Generic;

/// <summary>
/// Labels of the game, in English; nothing picks another language.
/// </summary>
public static class Lang
{
    private static readonly Dictionary<string, string> textes = new Dictionary<string, string>
    {
        { "textOn", "On" },
        { "textOff", "Off" },
        { "destructorEnProgrammation", "Programming..." },
        { "secondMenuTitre", "Game over" },
        { "secondMenuNiveau", "Level" },
        { "secondMenuTonScore", "Your score" },
        { "secondMenubestScore", "Best score" },
        { "secondMenuYourbestScore", "Your best score" },
        { "secondMenuPlayAgain", "Play again" },
        { "secondMenuRetourAccueil", "Home" },
        { "SecondMenuRewardedText", "Watch a video to continue" },
        { "SecondMenuSuccesText", "Achievements" },
    };

    public static string Get(string key)
    {
        return textes[key];
    }
}
