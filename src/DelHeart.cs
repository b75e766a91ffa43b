using UnityEngine;

public class DelHeart : MonoBehaviour
{
    public GameObject gameOver;
    int heart = 0;
    // Ham xu ly khi player cham vao cac object co dieukien
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            heart++;
            // The third Player contact shows the panel; later contacts keep counting past two.
            if (heart > 2)
            {
                ShowGameOver();
            }
        }
    }

    private void ShowGameOver()
    {
        gameOver.SetActive(true);
    }
}
