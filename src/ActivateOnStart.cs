/*
 * On wake, sets this GameObject's active state to the serialized flag.
 */
using UnityEngine;

public class ActivateOnStart : MonoBehaviour {
    [SerializeField] bool setActiveStatusToThisValue;
    void Awake() {
        gameObject.SetActive(setActiveStatusToThisValue);
    }
}
