/*
 * Target that takes count shot hits before it disappears and scores. A wall removes it without
 * scoring, and the ground swaps it for an enemy.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    public GameObject explosion;
    public GameObject enemy;
    public int count = 1;






    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Shot")
        {
            Instantiate(explosion, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            // Each shot costs one hit, so with count 3 the third shot destroys it and scores.
            count--;
            if (count< 1)
            {
                Destroy(gameObject);
                GameControl.instance.BirdScored();
            }

        }
        else if(other.tag == "wall")
        {
            Destroy(gameObject);

        }
        else if (other.tag == "ground")
        {
            Destroy(gameObject);
            Instantiate(enemy, transform.position, transform.rotation);
        }




    }




}
