// The start: an example program that plays Unity's part for the game's scripts, on the Unity
// stand-in under stubs/UnityEngine. It lays out the scenes in code as the editor would (art and
// sounds are blank placeholders) and turns each line typed on standard input into pointer events
// and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Index 0 is blank so that item i reads its label as ItemNames[i], for i from 1 to 6; item 3's
    /// label is "Book".
    /// </summary>
    static readonly string[] ItemNames = { "", "Blanket", "Basket", "Book", "Kite", "Ball", "Umbrella" };

    static void Main()
    {
        Start();
        // Reads until ReadLine returns null at the end of input.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Line(line);
        }
    }

    // Removes everything and loads the first scene.
    public static void Start()
    {
        // Build order: index 0 is Intro, 1 and 2 are the photo scenes for source images 1 and 2,
        // and 3 is End. Each lambda fixes its argument, so Load can call every entry as a plain
        // Action.
        SceneManager.scenes = new Action[] { Intro, () => Photo(1), () => Photo(2), End };
        // Reset also removes objects kept by DontDestroyOnLoad, so a second Start begins a fresh
        // game. The old singletons' static instance fields then equal null, because a destroyed
        // object equals null, and the new copies take over in Awake.
        Player.Reset();
        // LoadScene only marks the scene as pending. The Frame that follows builds Intro at its
        // end and runs Awake and OnEnable, and Start waits for the next frame.
        SceneManager.LoadScene(0);
        Player.Frame();
    }

    // One line: an input, then a frame; "wait SECONDS" runs frames.
    public static void Line(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only a two-word line names a target: the first object made with that name that is active
        // in its hierarchy.
        var target = words.Length == 2 ? Player.Objects.FirstOrDefault(g => g.name == words[1] && g.activeInHierarchy) : null;
        var data = new PointerEventData();
        // An empty line gives null here and falls to default.
        switch (words.FirstOrDefault())
        {
            // Moves the pointer without sending an event; the frame still runs, so Update can read
            // the new position.
            case "mouse" when words.Length == 3:
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            // Each guard uses Object's bool conversion, so a missing or destroyed target drops the
            // line to default.
            case "down" when target:
                target.GetComponent<IPointerDownHandler>()?.OnPointerDown(data);
                break;
            case "up" when target:
                target.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
                break;
            // An enter is refused when the object's Image has raycastTarget off, which
            // DragDropManager does to a matched placeholder. With no Image the test is null !=
            // false, which is true, so the event goes through.
            case "enter" when target && target.GetComponent<Image>()?.raycastTarget != false:
                target.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(data);
                break;
            case "exit" when target:
                target.GetComponent<IPointerExitHandler>()?.OnPointerExit(data);
                break;
            // Button.Click itself does nothing while interactable is false.
            case "click" when target && target.GetComponent<Button>() != null:
                target.GetComponent<Button>().Click();
                break;
            case "wait" when words.Length == 2:
                // Seconds become 0.1 s frames, rounded: "wait 4" runs 40 frames and "wait 0.01"
                // none. The return skips the extra frame that other inputs get.
                for (int frames = (int)Math.Round(Number(words[1]) / Player.FrameTime); frames > 0; frames--)
                {
                    Player.Frame();
                }
                return;
            case "show":
                Show();
                return;
            default:
                // Unknown words, wrong word counts and failed guards all land here, and no frame
                // runs.
                Console.WriteLine("ignored: " + line);
                return;
        }
        // One frame after each input lets Update and any due timers react before the next line.
        Player.Frame();
    }

    /// <summary>
    /// The invariant culture makes "2.5" parse the same under any locale; text that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        // Prints one line per active object, in creation order: its name and world position, then
        // its quoted text if its Text is enabled, " on" or " off" for a Button, and " hidden" for
        // a disabled Image, e.g. Item3 300,50.
        foreach (var g in Player.Objects.Where(g => g.activeInHierarchy))
        {
            var p = g.transform.position;
            var text = g.GetComponent<Text>();
            var button = g.GetComponent<Button>();
            Console.WriteLine(FormattableString.Invariant($"{g.name} {p.x},{p.y}")
                + (text != null && text.enabled ? $" \"{text.text}\"" : "")
                + (button == null ? "" : button.interactable ? " on" : " off")
                + (g.GetComponent<Image>()?.enabled == false ? " hidden" : ""));
        }
        Console.WriteLine(Cursor.visible ? "cursor shown" : "cursor hidden");
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to it: Label3 at 0,-30 under
    /// Item3, which is under Slot3 at 300,50, shows at 300,20.
    /// </summary>
    static GameObject New(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        // Top-level objects are the ones Load removes; their children go with them through Kill.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    // An inactive object that, once turned on, loads the next scene or the scene sceneIndex.
    static GameObject Loader(bool next, int sceneIndex = 1)
    {
        var g = New("Loader");
        var load = g.AddComponent<loadNextScene>();
        load.LoadNextSceneAuto = next;
        load.SceneIndex = sceneIndex;
        // Scenes are built with Player.building set, so this SetActive does not wake the loader.
        // Load wakes only active objects, so the loader's Awake and OnEnable wait until something
        // turns it on.
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Returns the GameObject rather than the component, so a caller can turn the whole enabler
    /// off, as Photo does with afterShutter.
    /// </summary>
    static GameObject Enabler(GameObject target, float delay)
    {
        var enabler = New("Enabler").AddComponent<enableObject>();
        enabler.ItemToEnable = target;
        enabler.DelayToEnable = delay;
        return enabler.gameObject;
    }

    /// <summary>
    /// items lists the item indices an ending needs; for example, Ending(1, "A picnic on the
    /// grass.", 1, 2) names items 1 and 2.
    /// </summary>
    static EndingType Ending(int index, string text, params int[] items) =>
        new EndingType { EndingIndex = index, EndingText = text, MatchIndexArrange = items };

    /// <summary>
    /// Only this scene creates endingSelected and audioManager. Restart loads scene 1, not 0, so
    /// later scenes keep using these copies.
    /// </summary>
    static void Intro()
    {
        New("Endings").AddComponent<endingSelected>();
        var audio = New("Audio").AddComponent<audioManager>();
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        // Makes one placeholder clip per SFX name. Enum.GetNames lists the names in value order,
        // so with SFX values counting up from 0, clips[(int)sfx] is the clip of that name, which
        // AudioSource prints.
        audio.clips = Enum.GetNames(typeof(SFX)).Select(n => new AudioClip { name = n }).ToArray();
        var title = New("Title", 400, 300);
        title.AddComponent<Text>().text = "A Day in Photos";
        var disable = title.AddComponent<DisableThis>();
        disable.ObjectToDestroy = title;
        disable.DelayToDestroy = 2;
        // Three seconds in, the enabler turns on a loader for the next scene; ToFirstPhoto's 4
        // seconds leave room for that load.
        Enabler(Loader(true), 3);
    }

    static void Photo(int sourceImageIndex)
    {
        var manager = New("PictureManager").AddComponent<pictureManager>();
        var takePicture = New("TakePicture", 400, 550).AddComponent<Button>();
        takePicture.onClick = manager.TakeAPictureBtn;
        // Private serialized fields, set as Unity's loader sets them.
        typeof(pictureManager).GetField("TakePicture", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, takePicture);
        // GetField returns null for a renamed field, and SetValue then throws
        // NullReferenceException while the scene is built.
        typeof(pictureManager).GetField("PictureText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, New("PictureText", 400, 500).AddComponent<Text>());
        manager.DefaultEndingText = "Just a picture.";
        // Scene 1 offers endings 1 and 2, and scene 2 offers endings 3 and 4.
        manager.endingTypes = sourceImageIndex == 1
            ? new[] { Ending(1, "A picnic on the grass.", 1, 2), Ending(2, "A quiet hour of reading.", 3) }
            : new[] { Ending(3, "Games in the wind.", 4, 5), Ending(4, "Caught in the rain.", 6) };
        manager.sourceIndex = manager.gameObject.AddComponent<SourceImageIndex>();
        manager.sourceIndex.sourceImageIndex = sourceImageIndex;
        manager.shutteranim = New("Shutter").AddComponent<Animator>();
        // While disabled, SetTrigger does nothing; enabling the animator calls Clip with "".
        manager.shutteranim.enabled = false;
        // What the shutter clip does when it plays.
        var afterShutter = Enabler(Loader(true), 1);
        // Turned off while the scene is built, so the enabler neither wakes nor counts down yet.
        afterShutter.SetActive(false);
        // Any call, including the "" sent on enabling, turns the enabler on, and its loader
        // follows one second later; this is why the tests wait 2 seconds after taking a picture.
        manager.shutteranim.Clip = trigger => afterShutter.SetActive(true);

        var dragDrop = New("DragDropManager").AddComponent<DragDropManager>();
        dragDrop.placeholders = new DropPlaceholder[6];
        var finder = New("PlaceHoldersPositionFinder").AddComponent<PlaceHoldersPositionFinder>();
        finder.Placeholders = new GameObject[6];
        finder.RelatedItems = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            // Slot i sits at 100i,50 and holds Item i at 0,0, so Item2 shows at 200,50 while it is
            // in its slot.
            var item = New("Item" + i, 0, 0, New("Slot" + i, 100 * i, 50)).AddComponent<ItemBehaviour>();
            item.ItemIndex = i;
            New("Label" + i, 0, -30, item.gameObject).AddComponent<Text>().text = ItemNames[i];
            // Odd items sit higher: InPicture1 at 100,340 and InPicture2 at 200,300.
            var inPicture = New("InPicture" + i, 100 * i, 300 + 40 * (i % 2)).AddComponent<ItemBtnInPicture>();
            inPicture.Index = i;
            inPicture.RelatedItemButtom = item.gameObject;
            item.ButtomToEnable = inPicture.gameObject.AddComponent<Button>();
            // Starts off, so show prints " off" for InPicture i until something makes it
            // interactable.
            item.ButtomToEnable.interactable = false;
            item.ButtomToEnable.onClick = inPicture.ClickedBehaviour;
            var placeholder = New("Placeholder" + i);
            // This Image's raycastTarget is what DragDropManager toggles and what the "enter"
            // guard reads.
            placeholder.AddComponent<Image>();
            placeholder.AddComponent<ItemPlaceholderInfo>();
            dragDrop.placeholders[i - 1] = placeholder.AddComponent<DropPlaceholder>();
            dragDrop.placeholders[i - 1].dropPlaceholderIndex = i;
            finder.Placeholders[i - 1] = placeholder;
            finder.RelatedItems[i - 1] = inPicture.gameObject;
        }
        New("Cursor").AddComponent<ShowMouse>();
    }

    static void End()
    {
        var animation = New("EndAnimation").AddComponent<endAnimationTrigger>();
        animation.animator = animation.gameObject.AddComponent<Animator>();
        animation.trigger = "End";

        var photos = New("Photos").AddComponent<ImageSourceRefManager>();
        photos.sourceImageIndices = new SourceImageIndex[2];
        for (int k = 1; k <= 2; k++)
        {
            var photo = New("Photo" + k, 300 * k, 300);
            photos.sourceImageIndices[k - 1] = photo.AddComponent<SourceImageIndex>();
            photos.sourceImageIndices[k - 1].sourceImageIndex = k;
            var references = photo.AddComponent<ItemReferenceManager>();
            references.TextToShow = New("Caption" + k, 0, -120, photo).AddComponent<Text>();
            for (int i = 1; i <= 6; i++)
            {
                // The items are spaced 40 apart around the photo, from x -100 for item 1 to x 100
                // for item 6; the disabled Image makes show print " hidden".
                var image = New("Photo" + k + "Item" + i, 40 * i - 140, 0, photo);
                image.AddComponent<Image>().enabled = false;
                references.imaeIndex[i - 1] = image.AddComponent<ItemImageIndex>();
                references.imaeIndex[i - 1].ItemIndex = i;
            }
        }

        var sentence = New("FinalSentence", 450, 100).AddComponent<FinalSentenceCreator>();
        sentence.textPlaceholder = sentence.gameObject.AddComponent<Text>();
        // The tests expect endings 1 and 3 to give combination1's sentence, and endings 1 and 4 to
        // give combination3's.
        sentence.combination1 = new[] { 1, 3 };
        sentence.combination1Sentence = "A day of food and games.";
        sentence.combination2 = new[] { 2, 4 };
        sentence.combination2Sentence = "A calm, grey day.";
        sentence.combination3 = new[] { 1 };
        sentence.combination3Sentence = "Lunch saved the day.";
        sentence.defaultRandomSentences = new[] { "Just another day.", "A day like any other." };

        var restart = New("Restart", 450, 50).AddComponent<RestartGame>();
        restart.ResetAnimation = restart.gameObject.AddComponent<Animator>();
        var firstPhotoScene = Loader(false, 1);
        // Only the "Restart" trigger acts. ResetAnimation stays enabled, so SetTrigger reaches
        // Clip, and the loader goes straight to scene 1.
        restart.ResetAnimation.Clip = trigger => { if (trigger == "Restart") firstPhotoScene.SetActive(true); };
        restart.gameObject.AddComponent<Button>().onClick = restart.restartGame;
    }
}
