/*
 * Each ShotNow call spawns one shot one unit above this object, facing the same way.
 */
using UnityEngine;

public class Createshot : MonoBehaviour
{
    private float XPosition;
    private float YPosition;
    public GameObject shot;


    public void ShotNow()
    {
        XPosition = transform.position.x;
        YPosition = transform.position.y+1f;
        Instantiate(shot, new Vector2(XPosition, YPosition), transform.rotation);
    }



}
