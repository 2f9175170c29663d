/*
 * On each left mouse press, spawns a copy of the ripple prefab as a child of this transform and
 * places it at the cursor position.
 */
using UnityEngine;

public class CreateRipples : MonoBehaviour
{

    [SerializeField] RectTransform ripplePrefab;

    void Update()
    {
        if (ripplePrefab == null) {
            Debug.LogWarning("no ripple Prefab assigned");
            return;
        }
        if (Input.GetMouseButtonDown(0)) {
            RectTransform ripple = Instantiate(ripplePrefab);
            ripple.SetParent(transform);
            ripple.anchoredPosition = Input.mousePosition;
        }
    }
}
