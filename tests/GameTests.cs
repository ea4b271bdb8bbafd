/*
 * Plays the example end to end: each Play resets the game with Program.Start, feeds lines through
 * Program.Line, keeps their printed output in log and returns the output of a final show. Of picks
 * one object's line from that output, and Scene reads the build index of the last loaded scene.
 * The game lives in static state (Player, SceneManager, the singletons and the redirected
 * Console), so tests run one at a time, and calls made after Play continue the same game.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays lines through the start's scenes, then reads what "show" prints.
public class GameTests
{
    /// <summary>
    /// 40 frames, past the 3 second enabler and the load that follows it.
    /// </summary>
    const string ToFirstPhoto = "wait 4";
    string log;

    /// <summary>
    /// Place(2) expands to four lines, each followed by a frame.
    /// </summary>
    static string Place(int item) => $"down Item{item};enter Placeholder{item};up Item{item};exit Placeholder{item}";

    /// <summary>
    /// Lines are split on ';' so that Place strings expand. The buffer is cleared before show, so
    /// the return value holds only the show output, while log holds everything printed before it.
    /// </summary>
    string Play(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Start();
        foreach (var line in lines.SelectMany(l => l.Split(';')))
        {
            Program.Line(line);
        }
        log = output.ToString();
        output.GetStringBuilder().Clear();
        Program.Line("show");
        return output.ToString();
    }

    /// <summary>
    /// The trailing space keeps "Photo1" from matching "Photo1Item2"; returns null when the object
    /// is not shown.
    /// </summary>
    static string Of(string shown, string name) => shown.Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void IntroRemovesTitleThenReachesFirstPhotoScene()
    {
        Assert.Null(Of(Play("wait 2.5"), "Title"));
        Assert.Equal(0, Scene);
        Assert.NotNull(Of(Play(ToFirstPhoto), "Item1"));
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ItemDroppedOnItsPlaceholderIsPlacedElseGoesBack()
    {
        // Item 3 is dropped on placeholder 2, which already holds item 2, and is expected to
        // return to its slot at 300,50.
        var shown = Play(ToFirstPhoto, Place(2), "down Item3", "mouse 500 500", "enter Placeholder2", "up Item3");
        Assert.Null(Of(shown, "Item2"));
        Assert.EndsWith(" on", Of(shown, "InPicture2"));
        Assert.EndsWith(" on", Of(shown, "TakePicture"));
        Assert.Equal("Item3 300,50", Of(shown, "Item3"));
        Assert.EndsWith("sound: dropError\nDropped\n", log);
    }

    [Fact]
    public void ClickingPlacedItemTakesItBack()
    {
        var shown = Play(ToFirstPhoto, Place(2), "click InPicture2");
        Assert.Equal("Item2 200,50", Of(shown, "Item2"));
        Assert.EndsWith(" off", Of(shown, "InPicture2"));
        Assert.EndsWith(" off", Of(shown, "TakePicture"));
    }

    [Fact]
    public void ItemTakenBackCanBeDraggedAndPlacedAgain()
    {
        var shown = Play(ToFirstPhoto, Place(2), "click InPicture2", "down Item2", "mouse 250 320", "enter Placeholder2", "up Item2");
        // Split yields one more piece than there are matches, so n sounds give n + 1 pieces.
        Assert.Equal(2, log.Split("sound: drag\n").Length - 1);
        Assert.Null(Of(shown, "Item2"));
        Assert.EndsWith(" on", Of(shown, "InPicture2"));
    }

    [Fact]
    public void HoverShowsItemName()
    {
        // 300,20 is Slot3's 300,50 plus Label3's 0,-30.
        Assert.Equal("Label3 300,20 \"Book\"", Of(Play(ToFirstPhoto, "enter Item3"), "Label3"));
        Assert.Equal("Label3 300,20", Of(Play(ToFirstPhoto, "enter Item3", "exit Item3"), "Label3"));
    }

    [Fact]
    public void PlaceholdersSitOnTheirInPictureButtons()
    {
        var shown = Play(ToFirstPhoto);
        for (int i = 1; i <= 6; i++)
        {
            // Field 1 is the x,y position.
            Assert.Equal(Of(shown, "InPicture" + i).Split(' ')[1], Of(shown, "Placeholder" + i).Split(' ')[1]);
        }
    }

    [Fact]
    public void PhotoWithMatchingEndingIsCaptionedRecordedAndSaved()
    {
        Assert.Contains("\"A picnic on the grass.\"", Of(Play(ToFirstPhoto, Place(1), Place(2), "click TakePicture"), "PictureText"));
        var photo = endingSelected.instance.imageProperties.Single();
        Assert.Equal(new[] { 1 }, endingSelected.instance.Ending);
        Assert.Equal((1, "A picnic on the grass."), (photo.ImageIndex, photo.ImageCaption));
        Assert.Equal(new[] { 1, 2 }, photo.ActiveItemIndex.OrderBy(i => i));
        // A direct Line continues this game; 2 seconds cover the enabler's 1 second delay and the
        // load.
        Program.Line("wait 2");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void PhotoWithNoEndingGetsDefaultCaption()
    {
        // Items 3 and 1 fit no ending: ending 1 needs exactly items 1 and 2, and ending 2 needs
        // exactly item 3.
        Assert.Contains("\"Just a picture.\"", Of(Play(ToFirstPhoto, Place(3), Place(1), "click TakePicture"), "PictureText"));
        Assert.Empty(endingSelected.instance.Ending);
    }

    [Fact]
    public void EndSceneShowsPhotosClosingSentenceAndCursor()
    {
        // This first Play only checks the photo scene; the next Play restarts the game.
        Assert.EndsWith("cursor hidden\n", Play(ToFirstPhoto));
        var shown = Play(ToFirstPhoto, Place(1), Place(2), "click TakePicture", "wait 2", Place(4), Place(5), "click TakePicture", "wait 2");
        Assert.Equal(3, Scene);
        Assert.Contains("\"A picnic on the grass.\"", Of(shown, "Caption1"));
        Assert.Contains("\"Games in the wind.\"", Of(shown, "Caption2"));
        Assert.DoesNotContain("hidden", Of(shown, "Photo1Item2"));
        Assert.EndsWith(" hidden", Of(shown, "Photo1Item4"));
        Assert.DoesNotContain("hidden", Of(shown, "Photo2Item4"));
        Assert.Contains("\"A day of food and games.\"", Of(shown, "FinalSentence"));
        Assert.EndsWith("cursor shown\n", shown);
    }

    [Fact]
    public void ClosingSentenceFallsThroughToALaterCombination()
    {
        // Item 6 alone gives ending 4, so the endings are 1 and 4.
        var shown = Play(ToFirstPhoto, Place(1), Place(2), "click TakePicture", "wait 2", Place(6), "click TakePicture", "wait 2");
        Assert.Contains("\"Lunch saved the day.\"", Of(shown, "FinalSentence"));
    }

    [Fact]
    public void RestartEmptiesDataAndLoadsFirstPhotoScene()
    {
        Play(ToFirstPhoto, Place(3), "click TakePicture", "wait 2", Place(6), "click TakePicture", "wait 2", "click Restart", "wait 1");
        Assert.Equal(1, Scene);
        Assert.Empty(endingSelected.instance.Ending);
        Assert.Empty(endingSelected.instance.imageProperties);
    }

    [Fact]
    public void SlotsHoldEachIndexOnceAndEndingNeedsTheExactSet()
    {
        Play(ToFirstPhoto);
        var manager = pictureManager.instance;
        manager.StoreIndex(3);
        manager.StoreIndex(3);
        // The repeated index is stored once, and it is expected in the last slot.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 3 }, manager.IndexSelected);
        Assert.Equal("A quiet hour of reading.", manager.CheckForEnding());
        manager.StoreIndex(1);
        manager.StoreIndex(2);
        Assert.Equal("", manager.CheckForEnding());
        manager.RemoveIndex(3);
        Assert.Equal("A picnic on the grass.", manager.CheckForEnding());
        // Each CheckForEnding that matches is expected to record its ending, in the order found.
        Assert.Equal(new[] { 2, 1 }, endingSelected.instance.Ending);
    }
}
