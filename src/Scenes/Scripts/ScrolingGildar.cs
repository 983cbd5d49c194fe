/*
 * Gives its body one random velocity at start, with x between 0.3 and speedSide and y between -0.5
 * and speedDawn.
 */
using UnityEngine;

public class ScrolingGildar : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float speedSide;
    public float speedDawn;



    // Use this for initialization
    void Start ()
	{
	    rb2d = GetComponent<Rigidbody2D>();

	    rb2d.velocity = new Vector2(Random.Range(0.3f, speedSide), Random.Range(-0.5f, speedDawn));

	}
	

	
}
