/*
 * Enables the assigned camera when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ActiveCamera : MonoBehaviour
{
    public Camera thisCam;
    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Player")
        {
            thisCam.enabled = true;
        }
    }
}
