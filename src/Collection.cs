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

    void OnTriggerStay2D(Collider2D other)
    {
        // The flag keeps a second press from scoring the same item twice after it is destroyed.
        if(objectGone == false)
        {
            if(other.tag == "Player")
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
}
