/*
 * Runs the program through Host.Command and checks what it prints, mostly the name and value lines
 * that the show command writes. The constructor sends console output to a StringWriter, points
 * Application.dataPath at a new temporary folder and restarts. Dispose puts the console back and
 * deletes the folder. Restart clears the engine and the manager's static question list, team names
 * and colour flag, then starts the editor again, so saved files on disk outlive it as they would
 * outlive a closed program. Run returns only the text its own commands printed, and Show and
 * Number parse that text for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the host's own commands on the scenes example/ builds. The tests share static state, so
// they run one at a time, each from a clean start with its own data folder.
public class JobTests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor, so each test gets a fresh folder, and console
    /// still holds the real output when it is read.
    /// </summary>
    string folder = Directory.CreateTempSubdirectory().FullName;
    StringWriter output = new StringWriter();
    TextWriter console = Console.Out;

    public JobTests()
    {
        Console.SetOut(output);
        Application.dataPath = folder;
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    // Starts the program again, as after closing it.
    void Restart()
    {
        Engine.Reset();
        // The manager's static fields survive Engine.Reset, so they are set back to fresh values
        // here; otherwise one test's questions would reach the next.
        manager.Questions = new List<manager.question>();
        manager.questionNumber = 0;
        manager.teamNames = new string[4];
        manager.useColors = true;
        Host.Start();
    }

    // Runs the commands and returns what they printed.
    string Run(params string[] commands)
    {
        // Only text written after this point is returned, so earlier output does not leak into a
        // check.
        int from = output.GetStringBuilder().Length;
        foreach(string command in commands)
        {
            Host.Command(command);
        }
        return output.ToString().Substring(from);
    }

    Dictionary<string, string> Show()
    {
        // Keeps lines containing ": " and splits each at the first one, so "saved: (Last Saved 3
        // sec. ago)" maps saved to the rest; two lines with the same name would make ToDictionary
        // throw.
        return Run("show").Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains(": "))
            .ToDictionary(l => l.Substring(0, l.IndexOf(": ")), l => l.Substring(l.IndexOf(": ") + 2));
    }

    float Number(string name, string shown)
    {
        // Strips the label and its space, so shown "_Fade" turns "_Fade 0.87" into 0.87; with
        // shown empty, every space is removed, so a plain "40" parses as 40.
        return float.Parse(Show()[name].Replace(shown + " ", ""), CultureInfo.InvariantCulture);
    }

    [Fact]
    public void EditorCopiesFieldsIntoTheQuestionAndPrintsIt()
    {
        // wait 3 runs 90 frames between add and print, which the saved line is expected to report
        // as 3 seconds.
        string printed = Run("type question Name a fruit", "type answer1 Apple", "type value1 40", "click add", "click previous", "wait 3", "click print");
        Assert.Contains("1. Apple  40", printed);
        Dictionary<string, string> shown = Show();
        Assert.Equal("Name a fruit", shown["question"]);
        Assert.Equal("Question 1/2", shown["indicator"]);
        Assert.Equal("(Last Saved 3 sec. ago)", shown["saved"]);
    }

    [Fact]
    public void FirstStartSetsDefaultTeamNamesAndOneBlankQuestion()
    {
        Dictionary<string, string> shown = Show();
        Assert.Equal("Question 1/1", shown["indicator"]);
        Assert.Equal("Question 1...", shown["question"]);
        Assert.Equal("Answer 8...", shown["answer8"]);
        Run("click play");
        Assert.StartsWith("Team Four (", Show()["team4"]);
    }

    [Fact]
    public void EditorResetsBadValuesWrapsAndKeepsOneQuestion()
    {
        Run("type value2 abc");
        // A value that is not a number is expected to read back as 0.
        Assert.Equal("0", Show()["value2"]);
        Run("type answer1 First", "click add", "type answer1 Second", "click next");
        Assert.Equal("First", Show()["answer1"]);
        Run("click previous");
        Assert.Equal("Second", Show()["answer1"]);
        // The second delete is expected to stop at one question, which keeps First.
        Run("click delete", "click delete");
        Dictionary<string, string> shown = Show();
        Assert.Equal("Question 1/1", shown["indicator"]);
        Assert.Equal("First", shown["answer1"]);
    }

    [Fact]
    public void SaveWritesBothFilesAndTheNextStartLoadsThem()
    {
        Run("type question Name a fruit", "type answer1 Apple", "wait 2", "click save");
        Dictionary<string, string> shown = Show();
        Assert.Equal("(Last Saved 0 sec. ago)", shown["saved"]);
        // Both paths join dataPath and the file name with a forward slash.
        Assert.Equal("JSON File Path: " + folder + "/questionStorage.json", shown["jsonPath"]);
        Assert.Equal("Spreadsheet File Path (Read Only): " + folder + "/answerSpreadsheet.csv", shown["csvPath"]);
        Assert.Contains("Name a fruit,Apple,", File.ReadAllText(folder + "/answerSpreadsheet.csv"));
        Restart();
        Assert.Equal("Name a fruit", Show()["question"]);
        Run("click play");
        Assert.StartsWith("Team One (", Show()["team1"]);
    }

    [Fact]
    public void TeamColoursOffMakesNamesAndScoresWhite()
    {
        Run("type answer1 A", "type value1 5", "click save");
        string json = folder + "/questionStorage.json";
        // A plain text replace works here because the serializer writes compact JSON with no space
        // after the colon.
        File.WriteAllText(json, File.ReadAllText(json).Replace("\"useTeamColors\":true", "\"useTeamColors\":false"));
        Restart();
        Run("click play");
        Dictionary<string, string> shown = Show();
        Assert.Equal("Team One", shown["team1"]);
        Assert.Equal("0", shown["score4"]);
    }

    [Fact]
    public void PlayShowsTheQuestionsAnswersAndDropsEmptySlots()
    {
        Run("type answer1 Apple", "type value1 40", "click play");
        Dictionary<string, string> shown = Show();
        Assert.Equal("Q1", shown["Q"]);
        Assert.Equal("Apple", shown["answer1"]);
        Assert.Equal("40", shown["points1"]);
        Assert.False(shown.ContainsKey("answer2"));
    }

    [Fact]
    public void RevealFadesTheCoverPlaysAndCountsItsPoints()
    {
        Run("type answer1 Apple", "type value1 40", "click play");
        // wait 2 gives 60 frames for the fade and the point count to run.
        Assert.Contains("[sound] slot1 plays", Run("press Alpha1", "wait 2"));
        Assert.Equal(40, Number("board", ""));
        Assert.InRange(Number("cover1", "_Fade"), 0.8f, 0.95f);
    }

    [Fact]
    public void RevealWaitsForPermissionAndCountsOnceWhileCounting()
    {
        Run("type answer1 Apple", "type value1 40", "type answer2 Pear", "type value2 20", "click play", "click revealOff");
        // Empty output means no sound played while reveals were off.
        Assert.Equal("", Run("press Alpha1", "click reveal1"));
        Run("click revealOn", "click count");
        Assert.Contains("[sound] slot1 plays", Run("click reveal1", "wait 2"));
        Assert.Equal("", Show()["board"]);
        Run("click count");
        // A slot that was already revealed is expected to make no sound and add nothing a second
        // time.
        Assert.Equal("", Run("press Alpha1", "wait 1"));
        Run("press Alpha2", "wait 2");
        Assert.Equal(20, Number("board", ""));
    }

    [Fact]
    public void TeamKeyTakesTheBoardTotalAndScoresSurviveAReload()
    {
        Run("type answer1 Apple", "type value1 40", "click add", "type answer1 Dog", "type value1 50", "click play");
        // F1 is team 1's key, which is expected to move the board's 40 into that team's score and
        // zero the board.
        Run("press Alpha1", "wait 2", "press F1", "wait 2");
        Dictionary<string, string> shown = Show();
        Assert.Equal("0", shown["board"]);
        Assert.StartsWith("40 (", shown["score1"]);
        // RightArrow reloads the board for the next question, and score1 keeps its 40.
        Run("press RightArrow");
        Assert.StartsWith("40 (", Show()["score1"]);
    }

    [Fact]
    public void TypedScoreReplacesTheTeamsScore()
    {
        Run("type answer1 Apple", "type value1 40", "click play", "type score2 15", "press Alpha1", "wait 2", "press F2", "wait 2");
        Assert.StartsWith("55 (", Show()["score2"]);
    }

    [Fact]
    public void StrikeKeysMoveTheCountAndPlayTheSound()
    {
        Run("type answer1 Apple", "type value1 40", "click play");
        Assert.Contains("[sound] strikes plays", Run("press X"));
        Assert.Equal(1, Number("strikes", "Xs"));
        Run("press Z");
        Assert.Equal(0, Number("strikes", "Xs"));
    }

    [Fact]
    public void FourthStrikeStopsCountingAndFifthCoversTheLogo()
    {
        Run("type answer1 Apple", "type value1 40", "click play", "press L", "wait 1");
        Assert.True(Number("logo", "_Fade") < 1);
        // Three key strikes and one click make four, after which a reveal is expected to add
        // nothing to the board.
        Run("press X", "press X", "press X", "click strike", "press Alpha1", "wait 2");
        Assert.Equal("", Show()["board"]);
        float covered = Number("logo", "_Fade");
        Assert.DoesNotContain("[sound] strikes plays", Run("press X", "wait 1"));
        Assert.True(Number("logo", "_Fade") > covered);
    }

    [Fact]
    public void QuestionKeysMoveAndBackReturnsToTheEditor()
    {
        Run("type answer1 Apple", "type value1 40", "click save", "click add", "type answer1 Dog", "type value1 50", "click play", "press RightArrow");
        Assert.Equal("Dog", Show()["answer1"]);
        Run("press LeftArrow");
        Assert.Equal("Q1", Show()["Q"]);
        Run("click back");
        Assert.Equal("Question 1/2", Show()["indicator"]);
        // Returning to the editor must not leave a second object tagged GameManager.
        Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
    }

    [Fact]
    public void StepPastTheLastQuestionReturnsToTheEditor()
    {
        Run("type answer1 Apple", "type value1 40", "click play", "press RightArrow");
        Assert.Equal("Question 1/1", Show()["indicator"]);
    }

    [Fact]
    public void SoundCueKeyStartsAndStopsTheSound()
    {
        Run("click play");
        Assert.Contains("[sound] cue plays", Run("press S"));
        Assert.Contains("[sound] cue stops", Run("press S"));
    }
}
