/*
 * Starts its body moving at (x, y) and turns it by zRotate degrees about z. The turn does not
 * change that motion.
 */
using UnityEngine;

public class ScrollingShots : MonoBehaviour
{

    private Rigidbody2D rb2d;
    public float x;
    public float y;
    public float zRotate = 90f;
    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(x, y);
        transform.Rotate(0,0,zRotate); 

    }
}
