// The start: the engine's part for one scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Handles kept so State() can read the scene back and Run can drive the cyclers and the pin.
    /// </summary>
    Transform cubeA, cubeB, target, grower, canvas;
    GameObject hidden, fader;
    CycleThroughSprites slide;
    CycleThroughTexts caption;
    PlayerPin pin;

    public Scene()
    {
        // Clearing the shared static list gives every new Scene an empty start.
        GameObject.sceneObjects.Clear();
        Basics basics = New("Basics").AddComponent<Basics>();
        basics.cubeA = cubeA = New("CubeA").transform;
        basics.cubeB = cubeB = New("CubeB").transform;
        cubeA.position = new Vector3(1, 0, 0);
        cubeB.position = new Vector3(3, 0, 0);
        New("Sequences").AddComponent<Sequences>().target = target = New("Target").transform;
        hidden = New("Hidden").AddComponent<ActivateOnStart>().gameObject;
        grower = Add<ScaleAnimation>(New("Grower"), "finalScale", 2f, "scaleDuration", 1f).transform;
        fader = Add<FadeAnimation>(New("Fader", typeof(Image)), "fadeDuration", 2f, "destroyOnCompletion", true).gameObject;
        // New prepends a Transform and adding RectTransform replaces it, so the ripple's transform
        // is a RectTransform.
        GameObject ripple = New("Ripple", typeof(RectTransform), typeof(Image));
        Add<ScaleAnimation>(ripple, "finalScale", 3f, "scaleDuration", 1f);
        Add<FadeAnimation>(ripple, "fadeDuration", 1f, "destroyOnCompletion", true);
        canvas = Add<CreateRipples>(New("Canvas"), "ripplePrefab", ripple.transform).transform;
        slide = Add<CycleThroughSprites>(New("Slide", typeof(Image)), "thingsResourcesFolderPath", "Slides");
        caption = Add<CycleThroughTexts>(New("Caption", typeof(Text)), "texts", new[] { "First", "Second", "Third" }.ToList());
        pin = New("Pin", typeof(RectTransform)).AddComponent<PlayerPin>();
        // Set while the pin is still inactive, so this position is in place before activation
        // wakes it.
        pin.GetComponent<RectTransform>().anchoredPosition = new Vector2(280, 190);
        // Every public field of both cyclers is cast to UnityEvent; each listener prints object
        // and field name, such as "Caption ReachedFirstThing", and foreach gives each lambda its
        // own field.
        foreach (Component cycler in new Component[] { slide, caption }) {
            foreach (FieldInfo field in cycler.GetType().GetFields()) {
                ((UnityEvent)field.GetValue(cycler)).AddListener(() => Console.WriteLine(cycler.gameObject.name + " " + field.Name));
            }
        }
        // Activation comes only now, once all fields are set; the ripple stays inactive as the
        // prefab, and ToList snapshots the list so objects made during Awake neither break the
        // loop nor get activated here.
        GameObject.sceneObjects.Where(each => each != ripple).ToList().ForEach(each => each.SetActive(true));
    }

    /// <summary>
    /// Objects start inactive so components added next do not wake before Add sets their fields.
    /// </summary>
    public static GameObject New(string name, params Type[] components)
    {
        GameObject made = new GameObject(name, components);
        made.SetActive(false);
        return made;
    }

    /// <summary>
    /// Fields come as name, value pairs: ("finalScale", 2f, "scaleDuration", 1f) gives two chunks;
    /// each name must be a non-public instance field of T, and an odd count leaves a last chunk
    /// with no value, which throws.
    /// </summary>
    public static T Add<T>(GameObject on, params object[] fields) where T : Component
    {
        T script = on.AddComponent<T>();
        foreach (object[] field in fields.Chunk(2)) {
            typeof(T).GetField((string)field[0], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, field[1]);
        }
        return script;
    }

    /// <summary>
    /// Input commands then run frames of 0.1 s, one by default; cycler and pin commands return at
    /// once without a frame.
    /// </summary>
    public void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Vector3 Point() => new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
        double frames = 1;
        switch (words.FirstOrDefault()) {
            case "wait":
                // Seconds to frames, e.g. wait 1.5 gives 15; Math.Round rounds halves to even, so
                // wait 0.25 gives 2.
                frames = Math.Round(float.Parse(words[1]) * 10);
                break;
            case "click":
                Input.mousePosition = Point();
                // RunFrame clears this after one frame, so only that frame sees the click.
                Input.leftButtonPressed = true;
                break;
            case "touch":
                Input.touches = new[] { new Touch { position = Point(), phase = TouchPhase.Began } };
                // Nothing dispatches pointer events here, so the pin is told of the press
                // directly.
                pin.OnPointerDown(new PointerEventData());
                break;
            case "drag":
                Input.touches = new[] { new Touch { position = Point(), phase = TouchPhase.Moved } };
                break;
            case "lift":
                // Keeps the last touch's position and only ends it; with no earlier touch this
                // throws.
                Input.touches = new[] { Input.touches[0] with { phase = TouchPhase.Ended } };
                break;
            case "next":
                slide.NextThing();
                caption.NextThing();
                return;
            case "prev":
                slide.PreviousThing();
                caption.PreviousThing();
                return;
            case "reset":
                slide.ResetThing();
                caption.ResetThing();
                return;
            case "home":
                pin.ResetToOriginalPosition();
                return;
            default:
                Console.WriteLine("usage: wait S | click X Y | touch X Y | drag X Y | lift | next | prev | reset | home");
                return;
        }
        for (int frame = 0; frame < frames; frame++) {
            GameObject.RunFrame(0.1f);
        }
    }

    static string Alpha(GameObject graphic) => $"alpha {graphic.GetComponent<Image>().color.a:F2}";

    public string State()
    {
        // One line per object whose parent is the canvas.
        string ripples = string.Concat(GameObject.sceneObjects.Where(each => each.transform.parent == canvas).Select(each =>
            $"\nripple at {each.GetComponent<RectTransform>().anchoredPosition}, scale {each.transform.localScale.x:F2}, {Alpha(each)}"));
        // Destroy removes the fader from the shared list, so Contains tells whether it is gone.
        return $"cubeA {cubeA.position}, cubeB {cubeB.position}\ntarget {target.position}, {target.eulerAngles}, {target.localScale}\n"
            + $"hidden active {hidden.activeSelf}, grower {grower.localScale}, fader {(GameObject.sceneObjects.Contains(fader) ? Alpha(fader) : "gone")}"
            + $"{ripples}\nslide {slide.GetComponent<Image>().sprite?.name}, caption {caption.GetComponent<Text>().text}, "
            + $"pin {pin.GetComponent<RectTransform>().anchoredPosition}";
    }

    static void Main()
    {
        Scene scene = new Scene();
        for (string line; (line = Console.ReadLine()) != null;) {
            scene.Run(line);
            Console.WriteLine(scene.State());
        }
    }
}
