using UnityEngine;

public class HeartScript : MonoBehaviour
{
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Runs the manager call after Destroy because Destroy only takes effect at the end of the
        // frame.
        if (other.CompareTag("Box"))
        {
            Destroy(gameObject);
            gameManager.HeartDestroyed();
        }
    }
}
