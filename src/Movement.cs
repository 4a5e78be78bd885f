/*
 * Moves the player with raw axis input, drives its Animator, and keeps a score that other scripts
 * add to through ScoreUpdate; once the score reaches 8, each Update switches to the first camera,
 * shows the congratulations sprite and pins the player at myTarget.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    Animator anim;
    public GameObject thePlayer;
    public GameObject congratsSprite;
    public Transform myTarget;
    public Camera thisCam, camTwo, camThree, camFour, camFive, camSix, camSeven, camEight, camNine;
    public int score;
    
    void Start()
    {
        congratsSprite.SetActive(false);
        score = 0;
        thePlayer.transform.position = new Vector3 (0,0,0);
        anim = GetComponent<Animator>();  
    }
    void Update()
    {
        GameWon();
        float x = Input.GetAxisRaw("Horizontal");
        float y = Input.GetAxisRaw("Vertical");
        // The direction floats change only while moving, so the Animator keeps the last facing
        // when idle.
        bool isMoving = (Mathf.Abs(x) + Mathf.Abs(y)) > 0;
        anim.SetBool("isMoving", isMoving);
        if (isMoving)
        {
            anim.SetFloat("x", x);
            anim.SetFloat("y", y);
        }
        // Normalizing keeps diagonal speed at one unit per second; with no input the zero vector
        // stays zero.
        transform.position += new Vector3(x,y,0).normalized * Time.deltaTime;
    }      
    public void ScoreUpdate(int newScore)
    {
        score += newScore;
    }
    void GameWon()
    {
        if(score >= 8)
        {
            thisCam.enabled = true;
            camTwo.enabled = false;
            camThree.enabled = false;
            camFour.enabled = false;
            camFive.enabled = false;
            camSix.enabled = false;
            camSeven.enabled = false;
            camEight.enabled = false;
            camNine.enabled = false;

            congratsSprite.SetActive(true);
            gameObject.transform.position = myTarget.position;
            thisCam.transform.position = myTarget.position;  

            GetComponent<AudioSource>().Stop();                      
        }
    }
}
