/*
 * Plays a chain of dialogue sprites one step per x press while something is inside this object's
 * trigger. The trigger callbacks set inTrigger, Update gates ChangeText and the counter on it,
 * ChangeText reveals the sprite for the current myCounter, and a key release advances the counter.
 * Once the counter reaches 13, a five-second timer runs and then deactivates dialogueTrigger.
 */
using UnityEngine;

public class TextAnimation : MonoBehaviour
{
    public GameObject heyText, text2, text3, text4, text5, text6, text7, text8, text9, text10, text11, text12, text13, text14, text15, dialogueTrigger;
    public int myCounter;
    public float myTimer;
    public bool textOver;
    public bool inTrigger;

    void Start()
    {
        // Reset here so a value saved in the inspector doesn't start the sequence part way
        // through.
        myCounter = 0;
        text2.GetComponent<SpriteRenderer>().enabled = false;
        text3.GetComponent<SpriteRenderer>().enabled = false;
        text4.GetComponent<SpriteRenderer>().enabled = false;
        text5.GetComponent<SpriteRenderer>().enabled = false;
        text6.GetComponent<SpriteRenderer>().enabled = false;
        text7.GetComponent<SpriteRenderer>().enabled = false;
        text8.GetComponent<SpriteRenderer>().enabled = false;
        text9.GetComponent<SpriteRenderer>().enabled = false;
        text10.GetComponent<SpriteRenderer>().enabled = false;
        text11.GetComponent<SpriteRenderer>().enabled = false;
        text12.GetComponent<SpriteRenderer>().enabled = false;
        text13.GetComponent<SpriteRenderer>().enabled = false;
        text14.GetComponent<SpriteRenderer>().enabled = false;
        text15.GetComponent<SpriteRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The key is read every frame, as a frame may have no physics step or several.
        if(inTrigger)
        {
            // ChangeText runs before the release check, so a press is handled at the old counter
            // value and the counter moves only when the key comes up; if the trigger is left
            // between press and release, the counter stays where it was.
            ChangeText();
            if(Input.GetKeyUp("x"))
            {
                myCounter += 1;
            }
        }
        // Checked outside the inTrigger gate, so the timer keeps running after leaving the
        // trigger. The counter reaches 13 on the release after the press that shows text14, so the
        // five seconds start before text15 appears; text15 needs a further press inside the
        // trigger in that time.
        if(myCounter >= 13)
        {
            textOver = true;
            if(textOver == true)
            {
                myTimer += Time.deltaTime;
                // myTimer is not reset here; at 60 frames per second about 300 frames pass before
                // dialogueTrigger is deactivated.
                if(myTimer >= 5.0f)
                {
                    dialogueTrigger.SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Input is read only while something remains in the trigger, and there is no tag check here.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        inTrigger = true;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Cleared on any exit, which stops both ChangeText and counter advances in Update.
        inTrigger = false;
    }
    void ChangeText()
    {
        // The stage checks use >=, so one press runs every block up to the current counter in
        // order. Trace at myCounter 3: text2 is shown then deactivated, text3 and text4 likewise,
        // and text5 is left showing; earlier sprites are already inactive, so the net result is a
        // single reveal, with one log line per block.
        if(myCounter >= 0)
        {
            if(Input.GetKeyDown("x"))
            {
                heyText.SetActive(false);
                text2.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT2");
            }
        }
        if(myCounter >= 1)
        {
            if(Input.GetKeyDown("x"))
            {
                    text2.SetActive(false);
                    text3.GetComponent<SpriteRenderer>().enabled = true;
                    Debug.Log("TEXT3");
            }
        }
        if(myCounter >= 2)
        {
            if(Input.GetKeyDown("x"))
            {
                text3.SetActive(false);
                text4.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT4");
            }
        }
        if(myCounter >= 3)
        {
            if(Input.GetKeyDown("x"))
            {
                text4.SetActive(false);
                text5.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT5");
            }
        }
        if(myCounter >= 4)
        {
            if(Input.GetKeyDown("x"))
            {
                text5.SetActive(false);
                text6.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT6");
            }
        }
        if(myCounter >= 5)
        {
            if(Input.GetKeyDown("x"))
            {
                text6.SetActive(false);
                text7.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT7");
            }
        }
        if(myCounter >= 6)
        {
            if(Input.GetKeyDown("x"))
            {
                text7.SetActive(false);
                text8.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT8");
            }
        }
        if(myCounter >= 7)
        {
            if(Input.GetKeyDown("x"))
            {
                text8.SetActive(false);
                text9.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT9");
            }
        }
        if(myCounter >= 8)
        {
            if(Input.GetKeyDown("x"))
            {
                text9.SetActive(false);
                text10.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT10");
            }
        }
        if(myCounter >= 9)
        {
            if(Input.GetKeyDown("x"))
            {
                text10.SetActive(false);
                text11.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT11");
            }
        }
        if(myCounter >= 10)
        {
            if(Input.GetKeyDown("x"))
            {
                text11.SetActive(false);
                text12.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT12");
            }
        }
        if(myCounter >= 11)
        {
            if(Input.GetKeyDown("x"))
            {
                text12.SetActive(false);
                text13.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT13");
            }
        }
        if(myCounter >= 12)
        {
            if(Input.GetKeyDown("x"))
            {
                text13.SetActive(false);
                text14.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT14");
            }
        }
        // From 13 onward every press re-runs all fourteen blocks, leaving text15 showing while its
        // object stays active.
        if(myCounter >= 13)
        {
            if(Input.GetKeyDown("x"))
            {
                text14.SetActive(false);
                text15.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT15");
            }
        }
    }
}
