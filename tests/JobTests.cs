/*
 * xUnit tests that drive a fresh Scene with text commands and check its State() text and console
 * output. xUnit makes a new JobTests per test, so each builds its own Scene, which clears the
 * shared scene list, and sends Console output to a StringWriter that Count and the asserts search.
 * Run feeds commands in order, Shows asserts a substring of State(), and Awake configures an extra
 * component before waking it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    readonly StringWriter output = new StringWriter();
    readonly Scene scene = new Scene();

    /// <summary>
    /// Field initialisers run before this body, so anything the Scene prints while being built goes
    /// to the old console, not to output.
    /// </summary>
    public JobTests() => Console.SetOut(output);

    void Run(params string[] commands) => Array.ForEach(commands, scene.Run);

    void Shows(string text) => Assert.Contains(text, scene.State());

    /// <summary>
    /// Split gives one more part than there are matches: "a x a" split on "a" gives three parts, so
    /// 2; empty output gives 0.
    /// </summary>
    int Count(string text) => output.ToString().Split(text).Length - 1;

    [Fact]
    public void ActivateOnStartHidesItsObject() => Shows("hidden active False");

    [Fact]
    public void BasicsMovesBothCubesRelativelyAndBack()
    {
        // wait 1 runs ten frames of 0.1 s.
        Run("wait 1");
        Shows("cubeA (-1.00, 2.00, 0.00), cubeB (1.00, 2.00, 0.00)");
        Run("wait 1");
        Shows("cubeA (1.00, 0.00, 0.00), cubeB (3.00, 0.00, 0.00)");
    }

    [Fact]
    public void SequencesMovesAndRotatesThenScalesAndEndsWhereItBegan()
    {
        Run("wait 1");
        Shows("target (2.00, 2.00, 0.00), (0.00, 135.00, 0.00), (1.00, 1.00, 1.00)");
        Run("wait 1");
        Shows("target (4.00, 2.00, 0.00), (0.00, 135.00, 0.00), (1.00, 0.20, 1.00)");
        // wait 6.5 is 65 frames, 8.5 s in all.
        Run("wait 6.5");
        Shows("target (0.00, 0.00, 0.00), (0.00, 0.00, 0.00), (1.00, 1.00, 1.00)");
    }

    [Fact]
    public void ScaleAnimationGrowsToFinalScale()
    {
        Run("wait 1");
        Shows("grower (2.00, 2.00, 2.00)");
    }

    [Fact]
    public void FadeAnimationFadesOutAndDestroysItsObject()
    {
        Run("wait 1");
        Shows("fader alpha 0.50");
        // Eleven more frames put the fader 2.1 s in, past its 2 s fade.
        Run("wait 1.1");
        Shows("fader gone");
    }

    [Fact]
    public void CreateRipplesSpawnsARippleAtTheClickThatGrowsFadesAndGoes()
    {
        Run("click 120 80", "wait 0.4");
        Shows("ripple at (120.00, 80.00), scale 1.50, alpha 0.50");
        Run("wait 0.6");
        Assert.DoesNotContain("ripple", scene.State());
    }

    [Fact]
    public void PlayerPinFollowsItsFingerWithItsOffsetUntilItLiftsAndGoesHome()
    {
        Run("touch 300 200", "drag 350 260");
        // The finger moved by (50, 60) from the touch, so the pin is expected to move the same
        // from its start (280, 190).
        Shows("pin (330.00, 250.00)");
        Run("lift", "drag 400 400");
        Shows("pin (330.00, 250.00)");
        Run("home");
        Shows("pin (280.00, 190.00)");
    }

    [Fact]
    public void CyclersStepThroughTextsAndSpritesClampingAtBothEndsWithTheirEvents()
    {
        Run("prev");
        Assert.Contains("Caption TryingToGoBeforeFirstThing\nCaption ReachedFirstThing\n", output.ToString());
        Run("next", "next");
        Assert.Equal(0, Count("ReachedFinalThing"));
        Run("next", "prev");
        Shows("slide Slide2, caption Second");
        Assert.Equal(1, Count("Slide ReachedFinalThing"));
        Assert.Equal(1, Count("Caption ReachedFinalThing"));
        Run("reset");
        Shows("slide Slide1, caption First");
    }

    [Fact]
    public void EmptyTextsAndAWrongSpriteFolderWarnAndLoadNothing()
    {
        Awake<CycleThroughSprites>(Scene.New("Wrong", typeof(Image)), "thingsResourcesFolderPath", "Missing");
        Assert.Contains("Maybe your resource folder path is wrong?", output.ToString());
        Awake<CycleThroughTexts>(Scene.New("Empty", typeof(Text))).NextThing();
        Assert.Equal(1, Count("Warning: no sprites set"));
    }

    [Fact]
    public void CreateRipplesWithNoPrefabOrFadeAnimationWithNoImageWarnsAndChangesNothing()
    {
        Transform bare = Awake<CreateRipples>(Scene.New("Bare")).transform;
        GameObject plain = Awake<FadeAnimation>(Scene.New("Plain"), "fadeDuration", 1f, "destroyOnCompletion", true).gameObject;
        Run("click 10 10", "wait 1.5");
        // One click frame plus 15 waiting frames makes 16, one warning expected per frame.
        Assert.Equal(16, Count("Warning: no ripple Prefab assigned"));
        Assert.DoesNotContain(GameObject.sceneObjects, each => each.transform.parent == bare);
        Assert.Equal(1, Count("Warning: no image component found"));
        Assert.Contains(plain, GameObject.sceneObjects);
    }

    /// <summary>
    /// New left the object inactive, so Add sets the fields before SetActive(true) runs Awake.
    /// </summary>
    T Awake<T>(GameObject on, params object[] fields) where T : Component
    {
        T script = Scene.Add<T>(on, fields);
        on.SetActive(true);
        return script;
    }
}
