/*
 * Spawns obstacles at a fixed x and a random height, once at startup and then on a shrinking timer
 * until the game is over.
 */
using UnityEngine;

public class CreateBus: MonoBehaviour

{
 
    public GameObject obstaclePreFab1;

    
    /// <summary>
    /// Holds the most recent spawns and reuses its slots in a ring of obstacleSize entries.
    /// </summary>
    private GameObject[] obstacles;
    private GameObject[] obstacleObject;
    private float XPosition = -7f;
    private float timeSinceLastSpawned;
    public float spawnRate = 2.2f;
    public int obstacleSize =7;

    public float columnMin = -1f;
    public float columnMax = 3.5f;
    private int currentObstacle = 0;
    GameObject prefab;

    // Use this for initialization
    void Start()
    {
        obstacles = new GameObject[obstacleSize];

        // All four slots hold the same prefab, so the random pick below always returns it.
        obstacleObject = new GameObject[4];
        obstacleObject[0] = obstaclePreFab1;
        obstacleObject[1] = obstaclePreFab1;
        obstacleObject[2] = obstaclePreFab1;
        obstacleObject[3] = obstaclePreFab1;




        float spawnYPosition = Random.Range(columnMin, columnMax);
        prefab = obstacleObject[Random.Range(0, 4)];
        obstacles[currentObstacle] = Instantiate(prefab, new Vector2(XPosition, spawnYPosition ), Quaternion.identity);
        currentObstacle++;

    }
    void Update()
    {
        timeSinceLastSpawned += Time.deltaTime;
        if (GameControl.instance.gameOver == false && timeSinceLastSpawned >= spawnRate)
        {
            // Speeds up spawning: from 2.2 the interval goes 1.8, 1.4, 1.0, 0.6, 0.2, then stops
            // shrinking because 0.2 is not above 0.5.
            if (spawnRate > 0.5)
            {
                spawnRate = spawnRate - 0.4f;
            }
         
         

            timeSinceLastSpawned = 0;

           
            float spawnYPosition = Random.Range(columnMin, columnMax);


            prefab = obstacleObject[Random.Range(0, 4)];
            obstacles[currentObstacle] = Instantiate(prefab, new Vector2(XPosition, spawnYPosition ), Quaternion.identity);
            currentObstacle++;
            // Wraps the index, so when obstacleSize is 7 the eighth spawn overwrites slot 0.
            if (currentObstacle >= obstacleSize)
            {
                currentObstacle = 0;
            }

        }

    }
}
