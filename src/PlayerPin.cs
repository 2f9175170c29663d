/*
 * Lets a UI element be dragged by touch. Pointer-down starts a drag and records which finger to
 * follow and its offset from the element. Update then moves the element with that finger until the
 * touch ends, is cancelled or is no longer found. ResetToOriginalPosition restores the anchored
 * position stored on Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]

public class PlayerPin : MonoBehaviour, IPointerDownHandler
{
    private Vector2 dragOffset = Vector2.zero;
    RectTransform myRectTransform;
    bool beingDragged;
    Vector2 originalPosition;
    Vector3 fingerPosition;
    int storedFingerID;

    public void ResetToOriginalPosition()
    {
        myRectTransform.anchoredPosition = originalPosition;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        beingDragged = true;
        SetFinger();
        // The offset keeps the element from jumping under the finger. For example, an element at
        // (100,50) touched at (90,40) keeps an offset of (10,10).
        dragOffset = myRectTransform.anchoredPosition - GetFingerPosition();
    }

    void Awake()
    {
        myRectTransform = GetComponent<RectTransform>();
        FillOriginalPosition();
    }

    void FillOriginalPosition()
    {
        originalPosition = myRectTransform.anchoredPosition;
    }

    void Update()
    {
        if (beingDragged) {
            GetDragged();
            // Checked after moving, so the final frame's position is applied before dragging
            // stops.
            if (LiftedFinger()) {
                beingDragged = false;
            }
        }
    }

    bool LiftedFinger()
    {
        if (GetFingerReturnSuccess(out Touch finger)) {
            if (finger.phase == TouchPhase.Ended || finger.phase == TouchPhase.Canceled) {
                return true;
            }
            return false;
        }
        // A finger that is no longer present counts as lifted, which ends the drag.
        return true;
    }

    void GetDragged()
    {
        myRectTransform.anchoredPosition = GetFingerPosition() + dragOffset;
    }

    private void SetFinger()
    {
        // Each touch overwrites the id, so the last entry in Input.touches is the finger that gets
        // followed.
        foreach (Touch touch in Input.touches) {
            storedFingerID = touch.fingerId;
        }
    }

	Vector2 GetFingerPosition()
	{
        if (GetFingerReturnSuccess(out Touch finger)) {
            return finger.position;
        }
        return Vector2.zero;        
	}

    bool GetFingerReturnSuccess(out Touch finger)
    {
        foreach (Touch touch in Input.touches) {
            if (touch.fingerId == storedFingerID) {
                finger = touch;
                return true;
            }
        }
        Debug.LogWarning("couldn't find a finger that corresponded to the stored finger id.");
        finger = new Touch();
        return false;
    }
}
