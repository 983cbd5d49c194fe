/*
 * Ends the game when anything carrying a Bird component enters this trigger.
 */
using UnityEngine;

public class Column : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Bird>() != null)
        {
            GameControl.instance.BirdDied();
        }
    }

}
