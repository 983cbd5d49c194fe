/*
 * Every 1.2 seconds spawns an unrotated shot two units below this object.
 */
using UnityEngine;

public class CreateGildar : MonoBehaviour
{
    private float XPosition;
    private float YPosition;
    public GameObject shot;
    private float timeSinceLastSpawned;
    private float spawnRate = 1.2f;

    // Update is called once per frame
    void Update()
    {

        timeSinceLastSpawned += Time.deltaTime;

        if (timeSinceLastSpawned >= spawnRate)
        {
            // Resetting to 0 rather than subtracting drops any overshoot, so each interval lasts
            // at least 1.2 seconds.
            timeSinceLastSpawned = 0;
            XPosition = transform.position.x;
            YPosition = transform.position.y-2f;
            Instantiate(shot, new Vector2(XPosition, YPosition), Quaternion.identity);
        }
    }
}
