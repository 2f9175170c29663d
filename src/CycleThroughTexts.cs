/*
 * Cycles the attached Text through a serialized list of strings, which is copied into the base
 * class's list on wake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]

public class CycleThroughTexts : CycleThroughThings<string>
{
    [SerializeField] List<string> texts;
    Text toChange;

    protected override void FillThingsToCycleThrough()
    {
        thingsToCycleThrough = new List<string>();
        foreach (string text in texts) {
            thingsToCycleThrough.Add(text);
        }
    }

    protected override void Awake()
    {
        // This must be assigned before base.Awake, which calls SetThing at once.
        toChange = GetComponent<Text>();
        base.Awake();
    }

    protected override void SetThing(int indexOfThingToSet)
    {
        toChange.text = GetThingCorrespondingToIndex(indexOfThingToSet);
    }
}
