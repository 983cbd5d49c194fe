/*
 * Sets its body's velocity once at start, to speedSide sideways and speedDawn vertically.
 */
using UnityEngine;

public class ScrollingObjectMoveOpen : MonoBehaviour {

    private Rigidbody2D rb2d;
    public float speedSide;
    public float speedDawn;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(speedSide, speedDawn);
    }






}
