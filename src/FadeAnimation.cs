/*
 * On wake, fades this object's Image alpha to zero over the serialized duration. It then destroys
 * the object when the tween completes, if the flag is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeAnimation : MonoBehaviour
{
    [SerializeField] float fadeDuration;
    [SerializeField] bool destroyOnCompletion;

    void Awake()
    {
        Image image = GetComponent<Image>();
        if (image == null) {
            Debug.LogWarning("no image component found to perform fading effect on.");
            return;
        }
        image.DOFade(0f, fadeDuration).OnComplete(CompleteFade);
    }


    void CompleteFade()
    {
        if (destroyOnCompletion) {
            Destroy(gameObject);
        }
    }
}
