/*
 * A bullet touching a collider tagged "face" hides itself and has GameManager play a heart
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("face"))
        {
            gameObject.SetActive(false);
            FindObjectOfType<GameManager>().CheckHeart();
        }
    }
}
