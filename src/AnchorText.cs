using UnityEngine;

/// <summary>
/// Keeps this object at the speech bubble's position every frame, so the text follows the bubble.
/// </summary>
public class AnchorText : MonoBehaviour
{
    public GameObject speechBubble;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = speechBubble.transform.position;
    }
}
