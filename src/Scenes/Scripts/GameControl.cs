/*
 * Keeps the shared score, the stored best score and the game-over flag that the spawner and the
 * scoring code check. After game over, a click reloads the scene, and every third restart shows a
 * video ad.
 */
using UnityEngine;
using  UnityEngine.UI;
using  UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class GameControl : MonoBehaviour
{
    public static GameControl instance;
    public Text scoreText;
    public GameObject gameOvertext;
    public float scrollSpeed = -1.5f;
    private int score;

    public bool gameOver = false;
    private float Games;


    public Text bestScoreText;
    private float bestScore;

    private bool bestScoreLoaded;







    /// <summary>
    /// Keeps the first instance as the shared reference, and any later copy destroys its own
    /// object.
    /// </summary>
    void Awake()
    {

        if (instance == null)
        {
            instance = this;

        }
        else if (instance != this)
        {
            Destroy(gameObject); 
        }




    }
	void Start ()
	{
	    try
	    {
	        bestScore = PlayerPrefs.GetFloat("bestScore");
	        bestScoreLoaded = true;
	        }
	    finally
	    {
	        // If reading throws, the flag stays false, so the best score falls back to 0 and the
	        // label is still set.
	        if (!bestScoreLoaded)
	        {
	            bestScore = 0;
	        }
	        bestScoreText.text = "Best Score: " + bestScore;



	    }
	}

    // Update is called once per frame
    void Update()
    {

        if (gameOver && Input.GetMouseButtonDown(0))
        {
            Games = PlayerPrefs.GetFloat("Games");

            // Counts restarts: a stored 0 becomes 1 and 1 becomes 2, and at 2 an ad is shown and
            // the count returns to 0.
            if (Games < 2) { 
                PlayerPrefs.SetFloat("Games", Games + 1);
            }
            else { 
                SaveBirdVideo();
                PlayerPrefs.SetFloat("Games", 0);
            }
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            
        }

    }

    public void BirdScored()
    {
        if (gameOver)
        {
            return;
        }
        score++;
        scoreText.text = "     " + score;
        // A new best is written to PlayerPrefs right away, so it survives the scene reload.
        if (score > bestScore)
        {

            bestScore = score;
            PlayerPrefs.SetFloat("bestScore", bestScore);
            bestScoreText.text = "    Best Score: " + bestScore;
        }        
        
    }

    public void BirdDied()
    {
        gameOvertext.SetActive(true);
        gameOver = true;
    
    }

    public void SaveBirdVideo()
    {
        // Makes seven attempts and shows the "video" ad on each one where it reports ready.
        for (int i = 0; i < 7; i++)
        {
            if (Advertisement.IsReady("video"))
            {
                var options = new ShowOptions { resultCallback = SaveBirdResult };
                Advertisement.Show("video", options);
            }

        }
    }

    void SaveBirdResult(ShowResult result)
    {
    }
}
