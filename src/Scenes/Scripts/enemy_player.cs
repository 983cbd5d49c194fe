/*
 * Fires a single shot at start from its own position and facing, and it never fires again.
 */
using UnityEngine;

public class enemy_player : MonoBehaviour
{
    private float XPosition;
    private float YPosition;
    public GameObject shot;
    
    
    // Use this for initialization
    void Start()
    {

        XPosition = transform.position.x;
        YPosition = transform.position.y;
        Instantiate(shot, new Vector2(XPosition, YPosition), transform.rotation);
    }
}
