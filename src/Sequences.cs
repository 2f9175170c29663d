using DG.Tweening;
using UnityEngine;

#pragma warning disable 1591

public class Sequences : MonoBehaviour
{

    public Transform target;

    void Start()
    {
        /////////////////////////////////
        // SEQUENCES SAMPLE
        // Will move, rotate and scale the target in sequence, and play it 4 times back and forth

        // First create a sequence
        Sequence mySequence = DOTween.Sequence();
        // Add actions
        mySequence.Append(target.DOMoveY(2, 1));
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1)); // Remember to use Join or Insert to play two or more animations simultaneously
        mySequence.Append(target.DOScaleY(0.2f, 1));
        // Inserted at 0 and lasting the whole current duration, so the X move spans both the
        // move-and-rotate and the scale steps, here 2 seconds.
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());
        // Four Yoyo loops end back at the starting state, since an even count finishes on a
        // backward pass.
        mySequence.SetLoops(4, LoopType.Yoyo);
        /////////////////////////////////
    }
}
