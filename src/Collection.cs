using UnityEngine;

/// <summary>
/// A collectible the player picks up by pressing X while standing in its trigger.
/// </summary>
public class Collection : MonoBehaviour
{
    public GameObject collectItem;
    public Movement thePlayer;
    public bool objectGone;
    public int scoreVal = 1;
    public bool playerInside;
    
    // Start is called before the first frame update
    void Start()
    {
        objectGone = false;
        // The Movement component on the tagged player receives the score.
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        if (playerObject != null)
        {
            thePlayer = playerObject.GetComponent<Movement>();
        }
        
        if(playerObject == null)
        {
            Debug.Log("Cannot add score");
        }
    }

    // The key is read every frame, as a frame may have no physics step; the triggers only tell
    // whether the player is in the box.
    void Update()
    {
        // The flag keeps a second press from scoring the same item twice after it is destroyed.
        if(objectGone == false)
        {
            if(playerInside)
            {
                if(Input.GetKeyDown("x"))
                {
                    Destroy(collectItem);
                    // The score is added before the sound plays; it comes from the first player
                    // object found.
                    thePlayer.ScoreUpdate(scoreVal);
                    GetComponent<AudioSource>().Play();
                    objectGone = true;
                }
            }
        }
        
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            playerInside = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            playerInside = false;
        }
    }
}
