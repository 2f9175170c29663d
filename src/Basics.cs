using DG.Tweening;
using UnityEngine;


#pragma warning disable 1591

public class Basics : MonoBehaviour
{

    public Transform cubeA, cubeB;

    void Start()
    {
        // Global preferences applied to all tweens created after this call
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly); // Enable safe mode so no DOTween-related error is propagated outside DOTween

        // Let's animate two cubes

        /////////////////////////////////
        // BASIC USAGE SAMPLE ONE
        // cubeA will move relatively by (-2, 2, 0) and back, looping indefinitely
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetLoops(-1, LoopType.Yoyo).SetRelative();

        /////////////////////////////////
        // BASIC USAGE SAMPLE TWO
        // cubeB will use DOTween's To function to do the same movement
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetLoops(-1, LoopType.Yoyo).SetRelative();
    }
}
