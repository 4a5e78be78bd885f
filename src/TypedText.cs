/*
 * Reveals a GUIText's starting text one character at a time through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TypedText : MonoBehaviour {
    private string message;
    public float typeSpeed = 0.06f;
    void Start()
    {
        message = GetComponent<GUIText>().text;
        GetComponent<GUIText>().text = string.Empty;

        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {  
        foreach(char letter in message.ToCharArray())
        {
            GetComponent<GUIText>().text += letter;
            // Each letter waits one frame, then typeSpeed seconds: ten letters at 0.06 take just
            // over 0.6 seconds.
            yield return 0;
            yield return new WaitForSeconds (typeSpeed);
        }
    }

}
