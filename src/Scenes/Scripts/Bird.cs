/*
 * Player piece that callers step left or right by a fixed amount; it ends the game when a
 * "Shot"-tagged trigger touches it.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{
    public float upForce;
    private bool isDead;
    public float side;
    private Rigidbody2D rb2d;


    // Use this for initialization
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    public void Right()
    {

        // Moves the transform directly by side along x and keeps y unchanged.
        transform.position = new Vector2(transform.position.x + side, transform.position.y);
    }

    public void Left()
    {
        transform.position = new Vector2(transform.position.x - side, transform.position.y);
    }




    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Shot")
        {
            Destroy(gameObject);
            isDead = true;
            GameControl.instance.BirdDied();
        }

    }
}
