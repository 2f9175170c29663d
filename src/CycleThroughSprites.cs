/*
 * Shows a sequence of sprites on the attached Image. It loads every sprite found under the
 * configured Resources folder into the base class's list, and the base class decides which index
 * is displayed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]

public class CycleThroughSprites : CycleThroughThings<Sprite>
{
    Image imageToChange;

    protected override void Awake()
    {
        // Cached before base.Awake, because base.Awake immediately calls SetThing, which uses this
        // Image.
        imageToChange = GetComponent<Image>();
        base.Awake();
    }

    protected override void FillThingsToCycleThrough()
    {
        thingsToCycleThrough = new List<Sprite>();
        Sprite[] loadedSprites = Resources.LoadAll<Sprite>(thingsResourcesFolderPath);
        foreach (Sprite loadedSprite in loadedSprites) {
            thingsToCycleThrough.Add(loadedSprite);
        }
    }

    protected override void SetThing(int indexOfThingToSet)
    {
        imageToChange.sprite = GetThingCorrespondingToIndex(indexOfThingToSet);
    }
}
