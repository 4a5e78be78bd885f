/*
 * Sends whatever collider enters this trigger to myTarget, moves myCam there, disables it, and
 * plays this object's sound.
 */
using UnityEngine;

public class Transport : MonoBehaviour
{
    public Transform myTarget;
    public Camera myCam;
    void OnTriggerEnter2D(Collider2D other) {
        other.gameObject.transform.position = myTarget.position;
        myCam.transform.position = myTarget.position;
        myCam.enabled = false;
        GetComponent<AudioSource>().Play(); 
    }
}
