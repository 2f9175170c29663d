/*
 * On wake, grows the object from zero to a serialized uniform scale.
 */
using DG.Tweening;
using UnityEngine;

public class ScaleAnimation : MonoBehaviour
{
    [SerializeField] float scaleDuration;
    [SerializeField] float finalScale;

    void Awake()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(finalScale, scaleDuration);
    }
}
