/*
 * Drives the example end to end: each test feeds Program.Main scripted input lines through the
 * console and checks what it printed, the "scene", "tool" and created-object lines, and sometimes
 * the prefs left in memory after Main returns. Since Launch rereads the prefs file, a test seeds a
 * saved game by writing that file first with Save, and a second Play checks what the first one
 * wrote. Typed coordinates refer to the layout Program builds: tools on row 8, swatches on row 6
 * and the back button at 10 8.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so every test is in this one class and runs alone.
public class GameTests
{
    public GameTests()
    {
        // File.Delete does nothing when the file is missing; without it an earlier test's save
        // would leak into the next launch.
        File.Delete(PlayerPrefs.path);
        // toolType is static and outlives Main; left set, the first frame would print a tool
        // change that no input caused.
        paintgm.toolType = null;
    }

    // Launches the example with these input lines and returns what it printed.
    static string Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        // Main reads until ReadLine returns null, so every line gets exactly one frame after the
        // initial empty one.
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    static int Count(string output, string line)
    {
        // TrimEnd drops a trailing carriage return, so lines compare exactly on any platform.
        return output.Split('\n').Count(l => l.TrimEnd() == line);
    }

    static void Save(int gameStatus)
    {
        PlayerPrefs.SetInt("GameStatus", gameStatus);
        // A nonzero score shows whether a later step cleared the prefs.
        PlayerPrefs.SetInt("score", 5);
        PlayerPrefs.Save();
    }

    [Fact]
    public void LaunchResumesOnlyASavedGame()
    {
        Assert.DoesNotContain("scene", Play());
        Save(1);
        Assert.Contains("scene Continue", Play());
    }

    [Fact]
    public void NewGameClearsPrefsAndSavesStatus()
    {
        Save(1);
        Assert.Contains("scene new game", Play("StartNewGame"));
        Assert.Equal(0, PlayerPrefs.GetInt("score", 0));
        Assert.Contains("scene Continue", Play());
    }

    [Fact]
    public void ContinueLoadsContinueWhenSaved()
    {
        string output = Play("SaveGameStatus", "ContinueGame");
        Assert.Equal(1, Count(output, "scene Continue"));
        Assert.DoesNotContain("scene new game", output);
    }

    [Fact]
    public void ContinueWithNothingSavedStartsNewGame()
    {
        Save(0);
        Assert.Contains("scene new game", Play("ContinueGame"));
        Assert.Equal(0, PlayerPrefs.GetInt("score", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("GameStatus", 0));
    }

    [Fact]
    public void SavedProgressIsFoundOnNextLaunch()
    {
        Assert.DoesNotContain("scene", Play("SaveGameStatus"));
        Assert.Contains("scene Continue", Play());
    }

    [Fact]
    public void BoardOpensWithPrefsUntouched()
    {
        Save(0);
        Assert.Equal(2, Count(Play("NewGameSahnesi"), "scene new game"));
        Assert.Equal(5, PlayerPrefs.GetInt("score", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("GameStatus", 0));
    }

    [Fact]
    public void BackButtonLoadsGiris()
    {
        Assert.Contains("scene giris", Play("10 8"));
    }

    [Fact]
    public void ClickedToolObjectPicksTool()
    {
        // The blank lines release the button, so each tool square gets a fresh press.
        string output = Play("0 8", "", "2 8", "", "4 8", "", "6 8");
        Assert.Equal(new[] { "tool pen", "tool stamp", "tool bucket", "tool ereaser" }, output.Split('\n').Where(l => l.StartsWith("tool")).Select(l => l.TrimEnd()));
    }

    [Fact]
    public void NothingPaintsBeforeAToolIsPicked()
    {
        Assert.DoesNotContain("RGBA", Play("3 2", "4 2", "", "4 6"));
    }

    [Fact]
    public void PenDrawsDotsInItsColour()
    {
        // Pen, a drag over two empty points, the blue swatch, then one more press.
        string output = Play("0 8", "", "3 2", "4 2", "", "4 6", "", "5 2");
        Assert.Contains("dot (3, 2, 0) RGBA(0, 0, 0, 1)", output);
        Assert.Contains("dot (4, 2, 0) RGBA(0, 0, 0, 1)", output);
        Assert.Contains("dot (5, 2, 0) RGBA(0, 0, 1, 1)", output);
    }

    [Fact]
    public void PenTakesASwatchOnlyOnThePressAndOnlyAsTheTool()
    {
        // Dragged onto red, then blue pressed with the stamp, then back to the pen.
        string output = Play("0 8", "", "3 2", "0 6", "3 3", "", "2 8", "", "4 6", "", "0 8", "", "5 2");
        Assert.Contains("dot (3, 3, 0) RGBA(0, 0, 0, 1)", output);
        Assert.Contains("dot (5, 2, 0) RGBA(0, 0, 0, 1)", output);
    }

    [Fact]
    public void PressOnEmptySpaceKeepsThePenColour()
    {
        string output = Play("0 8", "", "4 6", "", "5 2", "", "5 3");
        Assert.Contains("dot (5, 2, 0) RGBA(0, 0, 1, 1)", output);
        Assert.Contains("dot (5, 3, 0) RGBA(0, 0, 1, 1)", output);
    }

    [Fact]
    public void StampTakesAnySwatchHeldOverWhateverTheTool()
    {
        string output = Play("2 8", "3 2", "", "0 8", "", "0 6", "", "2 8", "", "3 3");
        Assert.Contains("stamp (3, 2, 0) RGBA(0, 0, 0, 1)", output);
        Assert.Contains("stamp (3, 3, 0) RGBA(1, 0, 0, 1)", output);
    }

    [Fact]
    public void BucketPaintsPanelsInTheHeldSwatchColour()
    {
        // Bucket held over from the tool into 3 2, then blue pressed and dragged on to 3 3 without
        // release.
        string output = Play("4 8", "3 2", "", "4 6", "3 3");
        Assert.Contains("panel (3, 2, 0) RGBA(1, 1, 1, 1)", output);
        Assert.Contains("panel (3, 3, 0) RGBA(0, 0, 1, 1)", output);
    }

    [Fact]
    public void EraserLaysOneWhiteCopyAtThePointer()
    {
        Assert.Equal(1, Count(Play("6 8", "", "3 2"), "ereaser (3, 2, 0) RGBA(1, 1, 1, 1)"));
    }
}
