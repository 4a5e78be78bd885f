/*
 * Steps through a chain of dialogue sprites with the x key: myCounter picks the current stage, a
 * key press hides the previous sprite and reveals the next, and the key release advances the
 * counter. After the last sprite appears, textOver starts a four-second countdown that deactivates
 * dialogueTrigger. Input is read every frame with no trigger or tag check.
 */
using UnityEngine;

public class NpcTextScript : MonoBehaviour
{
    public GameObject heyText, pressText, text1, text2, text3, text4, text5, text6, text7, text8, text9, text10, text11, text12, dialogueTrigger;
    public float myTimer;
    public int myCounter;
    public bool textOver;
    
    // Start is called before the first frame update
    void Start()
    {
        // All sprites after heyText start with their renderers off; each is later revealed by
        // enabling its renderer and hidden by deactivating its whole object.
        pressText.GetComponent<SpriteRenderer>().enabled = false;
        text1.GetComponent<SpriteRenderer>().enabled = false;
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
    }

    // Update is called once per frame
    void Update()
    {
        // ChangeText runs before the timer check, so the press that reveals text12 sets textOver
        // and the countdown starts in that same frame.
        ChangeText();
        if(textOver ==true)
        {
            myTimer += Time.deltaTime;
            // Counts only once textOver is set; at 0.02 seconds a frame, about 200 frames pass
            // before dialogueTrigger is deactivated.
            if(myTimer >= 4.0f)
            {
                dialogueTrigger.SetActive(false);
            }
        }

    }
    void ChangeText()
    {
        // Each stage block acts only on the key-down frame and leaves the counter alone, so within
        // one call only the block for the current value can match.
        if(myCounter == 0)
        {
        if(Input.GetKeyDown("x"))
            {
                heyText.SetActive(false);
                pressText.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT1");
            }
        }
        if(myCounter == 1)
        {
            if(Input.GetKeyDown("x"))
            {
                    pressText.SetActive(false);
                    text1.GetComponent<SpriteRenderer>().enabled = true;
                    Debug.Log("TEXT2");
            }
        }
        if(myCounter == 2)
        {
            if(Input.GetKeyDown("x"))
            {
                text1.SetActive(false);
                text2.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT3");
            }
        }
        if(myCounter == 3)
        {
            if(Input.GetKeyDown("x"))
            {
                text2.SetActive(false);
                text3.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT4");
            }
        }
        if(myCounter == 4)
        {
            if(Input.GetKeyDown("x"))
            {
                text3.SetActive(false);
                text4.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT5");
            }
        }
        if(myCounter == 5)
        {
            if(Input.GetKeyDown("x"))
            {
                text4.SetActive(false);
                text5.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT6");
            }
        }
        if(myCounter == 6)
        {
            if(Input.GetKeyDown("x"))
            {
                text5.SetActive(false);
                text6.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT7");
            }
        }
        if(myCounter == 7)
        {
            if(Input.GetKeyDown("x"))
            {
                text6.SetActive(false);
                text7.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT8");
            }
        }
        if(myCounter == 8)
        {
            if(Input.GetKeyDown("x"))
            {
                text7.SetActive(false);
                text8.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT9");
            }
        }
        if(myCounter == 9)
        {
            if(Input.GetKeyDown("x"))
            {
                text8.SetActive(false);
                text9.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT10");
            }
        }
        if(myCounter == 10)
        {
            if(Input.GetKeyDown("x"))
            {
                text9.SetActive(false);
                text10.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT11");
            }
        }
        if(myCounter == 11)
        {
            if(Input.GetKeyDown("x"))
            {
                text10.SetActive(false);
                text11.GetComponent<SpriteRenderer>().enabled = true;
                Debug.Log("TEXT12");
            }
        }
        // Stage 12 folds the key check into its condition, so the else below pairs with it: on any
        // key-up frame, except one that is also the stage-12 key-down, the counter advances by
        // one.
        if(myCounter == 12 && Input.GetKeyDown("x"))
        {
                text11.SetActive(false);
                text12.GetComponent<SpriteRenderer>().enabled = true;
                textOver = true;
                Debug.Log("TEXT13");
        }
            else if(Input.GetKeyUp("x"))
            {
                // Advancing on release keeps a press from also matching the next stage's block
                // later in this same call. Trace: at 0, pressing x shows pressText and releasing
                // sets 1; the next press shows text1. Later releases push the counter past 12,
                // where no block matches.
                myCounter += 1;
            }
    }
}
