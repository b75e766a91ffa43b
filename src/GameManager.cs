/*
 * Runs the round: every two seconds SpawnCharacter shows one of four letter objects at random,
 * while Update records which of W, A, S, D is held (W checked first) and shows the shield object.
 * The chill trigger compares that recorded key with what it touches. CheckHeart picks a heart
 * animation from the destroyed-heart count and may set isGameOver, which stops spawning;
 * HeartDestroyed raises that count and shows the game-over panel once it reaches heartsToDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public bool isGameOver = false;
    public GameObject gameOverPanel;
    private int destroyedHearts = 0;
    public int heartsToDestroy = 3;
    public Animator heart1Animation;
    public Animator heart2Animation;
    public Animator heart3Animation;
    public string randomCharacter;
    public GameObject wCharacter;
    public GameObject aCharacter;
    public GameObject sCharacter;
    public GameObject dCharacter;
    public string playerClickCharacter;
    public GameObject chillCharacter;
    public Animator sheld;


    // Start is called before the first frame update
    void Start()
    {
        // The method is named by string, so renaming SpawnCharacter silently stops spawning; the
        // first call comes after 2 s, then one every 2 s.
        InvokeRepeating("SpawnCharacter", 2f, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            chillCharacter.SetActive(true);
            sheld.SetTrigger("sheld");
            playerClickCharacter = "w";
        }
        else if (Input.GetKey(KeyCode.A))
        {
            chillCharacter.SetActive(true);
            sheld.SetTrigger("sheld");
            playerClickCharacter = "a";
        }
        else if (Input.GetKey(KeyCode.S))
        {
            chillCharacter.SetActive(true);
            sheld.SetTrigger("sheld");
            playerClickCharacter = "s";
        }
        else if (Input.GetKey(KeyCode.D))
        {
            chillCharacter.SetActive(true);
            sheld.SetTrigger("sheld");
            playerClickCharacter = "d";
        }
        else
        {
            // With no key held, the recorded key is cleared, so a letter can only be matched while
            // its key is being pressed.
            chillCharacter.SetActive(false);
            sheld.SetTrigger("stop");
            playerClickCharacter = "";
        }
    }
    public void SpawnCharacter()
    {
        if (!isGameOver)
        {
            // The integer overload excludes the upper bound, giving 0 to 3, one value per letter.
            int rand = Random.Range(0, 4);
            if (rand == 0)
            {
                randomCharacter = "w";
                wCharacter.SetActive(true);
            }
            else if (rand == 1)
            {
                randomCharacter = "a";
                aCharacter.SetActive(true);
            }
            else if (rand == 2)
            {
                randomCharacter = "s";
                sCharacter.SetActive(true);
            }
            else if(rand == 3)
            {
                randomCharacter = "d";
                dCharacter.SetActive(true);
            }
        }
    }

    public void CheckHeart()
    {
        if (!isGameOver)
        {
            if (destroyedHearts == 1)
            {
                heart1Animation.SetTrigger("HeartDown");
            }
            else if (destroyedHearts == 2)
            {
                heart2Animation.SetTrigger("HeartDown");
                isGameOver = true;
            }
            else if (heartsToDestroy == 3)
            {
                heart3Animation.SetTrigger("HeartDown");
            }
        }
    }



    public void HeartDestroyed()
    {
        destroyedHearts++;

        if (destroyedHearts >= heartsToDestroy)
        {
            gameOverPanel.SetActive(true);
        }
    }
}
