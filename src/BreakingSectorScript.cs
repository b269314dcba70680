/*
 * While a collider tagged "AI" stays in this trigger, brakes AICarScript.Instance with torque 100.
 */
using UnityEngine;

public class BreakingSectorScript : MonoBehaviour {
    void OnTriggerStay(Collider Col)
    {
        if (Col.CompareTag("AI"))
        {
            Debug.Log("breaking");
            AICarScript.Instance.BreakACar(100);
        }
    }
}
