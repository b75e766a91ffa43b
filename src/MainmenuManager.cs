/*
 * Shows the saved "Score" preference, 0 if none, and loads SampleScene when start is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainmenuManager : MonoBehaviour
{
    public Text scoreText;

    private void Start()
    {
        scoreText.text = PlayerPrefs.GetInt("Score").ToString();
    }
    public void ClickStartButton()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
