/*
 * Keeps an index into a list of items that subclasses fill and display, and raises events at
 * either end. On Awake the subclass fills the list, then the index resets to zero and the first
 * item is shown. NextThing and PreviousThing move one step and clamp at the ends instead of
 * wrapping around.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class CycleThroughThings<T> : MonoBehaviour {
    public UnityEvent ReachedFinalThing;
    public UnityEvent ReachedFirstThing;
    public UnityEvent TryingToGoBeforeFirstThing;

    [SerializeField] protected string thingsResourcesFolderPath;
    protected List<T> thingsToCycleThrough;
    int currentThingIndex;

    protected abstract void FillThingsToCycleThrough();
    protected abstract void SetThing(int indexOfThingToSet);
    public void NextThing()
    {
        if (thingsToCycleThrough == null || thingsToCycleThrough.Count == 0) {
            Debug.LogWarning("no sprites set");
            return;
        }

        currentThingIndex++;
        int maxDefinedIndex = thingsToCycleThrough.Count - 1;
        // With three items, stepping from index 2 to 3 is clamped back to 2, ReachedFinalThing
        // fires, and the last item is shown again.
        if (currentThingIndex > maxDefinedIndex) {
            currentThingIndex = maxDefinedIndex;
            ReachedFinalThing.Invoke();
        }
        SetThing(currentThingIndex);
    }

    public void PreviousThing()
    {
        currentThingIndex--;
        if (currentThingIndex < 0) {
            currentThingIndex = 0;
            TryingToGoBeforeFirstThing.Invoke();
        }
        // This fires whenever the index ends at zero, including after clamping, so stepping back
        // from the first item raises both events.
        if (currentThingIndex == 0) {
            ReachedFirstThing.Invoke();
        }
        SetThing(currentThingIndex);
    }

    public void ResetThing()
    {
        currentThingIndex = 0;
        SetThing(currentThingIndex);
    }

    protected virtual void Awake()
    {
        if (thingsResourcesFolderPath == string.Empty) {
            Debug.Log("you probably want to specify a specific resources folder to get things from.");
        }
        FillThingsToCycleThrough();
        ResetThing();
    }

    protected T GetThingCorrespondingToIndex(int indexOfThingToGet)
    {
        if (thingsToCycleThrough == null || thingsToCycleThrough.Count == 0) {
            Debug.LogWarning("no things set. Expect errors. Maybe your resource folder path is wrong?");
            // An empty or null list yields default(T), which the caller passes on unchanged.
            return default;
        }
        return thingsToCycleThrough[indexOfThingToGet];
    }
}
