/*
 * Shows a sign sprite when a Player-tagged collider enters this trigger and hides it four seconds
 * later, with startTimer handing off to Update's countdown.
 */
using UnityEngine;

public class ActivateSign : MonoBehaviour
{
    public GameObject mySign;
    public float signTimer;
    public bool startTimer;

    void Start()
    {
        mySign.GetComponent<SpriteRenderer>().enabled = false;
    }

    void Update()
    {
        if(startTimer == true)
        {
            signTimer += Time.deltaTime;
            if(signTimer >= 4f)
            {
                // Reset so the next entry gets a full four seconds; entering again mid-countdown
                // doesn't restart it.
                signTimer = 0;
                mySign.GetComponent<SpriteRenderer>().enabled = false;
                startTimer = false;
            }
        }
    }


    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Player")
        {
            mySign.GetComponent<SpriteRenderer>().enabled = true;
            startTimer = true;
        }
    }
}
