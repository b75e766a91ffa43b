/*
 * While a letter object stays in this trigger and its tag matches the key GameManager recorded,
 * the letter is hidden and the displayed score rises by one. The score is saved to preferences on
 * every stay call, for the menu to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class chill : MonoBehaviour
{
    public Text scoreText;
    public int score;

    private void OnTriggerStay2D(Collider2D collision)
    {
        string click = FindObjectOfType <GameManager>().playerClickCharacter;
        if (collision.CompareTag("w") && click=="w")
        {
            // Hiding the letter ends its stay, so it scores only once.
            collision.gameObject.SetActive(false);
            score += 1;
            scoreText.text = score.ToString();
        }

        if (collision.CompareTag("a") && click == "a")
        {
            collision.gameObject.SetActive(false);
            score += 1;
            scoreText.text = score.ToString();
        }

        if (collision.CompareTag("s") && click == "s")
        {
            collision.gameObject.SetActive(false);
            score += 1;
            scoreText.text = score.ToString();
        }

        if (collision.CompareTag("d") && click == "d")
        {
            collision.gameObject.SetActive(false);
            score += 1;
            scoreText.text = score.ToString();
        }
        PlayerPrefs.SetInt("Score", score);
    }
}
