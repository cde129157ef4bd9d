using UnityEngine;

/* This script keeps track and stores players score for each level as well total player score */
public class ScoreKeeperScript : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
    /* This method saves score for each level based on conditions */
    public void saveScore(int newScore)
    {
        // Key is "score" plus the scene name, so each level's best score is stored on its own.
        string levelName = "score" + Application.loadedLevelName;   //"loadedLevelName" is the level name that player is currently playing 
        int oldScore = 0;
        if (PlayerPrefs.HasKey(levelName))              //checking if there is a previous record for score for the current level
        {
            oldScore = PlayerPrefs.GetInt(levelName);   //reading previous score for current level from persistent storage
            // Keeps only the best score per level; the total changes by the gain alone. Example:
            // old 300, new 450 adds 150.
            if (oldScore < newScore)                    //checking new score is greater than old score
            {
                PlayerPrefs.SetInt(levelName, newScore);    //storing new score for current level in the persistent storage
                updateTotalScore(newScore, oldScore);   //updating total score of player in the persistent storage
            }
        }
        else                                            //in case there is no previous record for score of the level
        {
            // First record for this level, so the whole score is added to the total.
            PlayerPrefs.SetInt(levelName, newScore);    //storing new score for current level in the persistent storage
                                                        //take the total score and update it with new score
            updateTotalScore(newScore, 0);          //updating total score of player in the persistent storage
        }
    }

    /*This methos returns previous score for a certain level*/
    public int getScore()
    {
        string levelName = "score" + Application.loadedLevelName;
        if (PlayerPrefs.HasKey(levelName))              //checking if the score for the current level exists in the persistent storage
        {
            return PlayerPrefs.GetInt(levelName);       //if yes, then return the previous score
        }
        else
        {
            return 0;                                   //else return 0
        }
    }

    /*This method stores/updates the total score of the player*/
    public void updateTotalScore(int newScore, int oldScore)    //method takes 2 value intregers as parameter-new score for current level & old score for the current level
    {
        int totalScore;
        if (PlayerPrefs.HasKey("totalScore"))                   //checking if the total score for the player exists in the persistent storage
        {
            totalScore = PlayerPrefs.GetInt("totalScore");      //if yes, then get the total score
            // Takes out the level's old best before adding its new one, so each level counts once
            // in the total.
            totalScore -= oldScore;                             //deduct the previous level score from the total score
            totalScore += newScore;                             //increase the total score by adding the new level score               
            PlayerPrefs.SetInt("totalScore", totalScore);       //store the new total score in the persistent storage
        }
        else                                                    //if there is no previous record for the total score
        {
            // No saved total yet, so it starts from 0 before the same adjustment.
            totalScore = 0;                                     //take 0 as the totla score
            totalScore -= oldScore;                             //deduct the previous level score from the total score
            totalScore += newScore;                             //increase the total score by adding the new level score
            PlayerPrefs.SetInt("totalScore", totalScore);       //store the new total score in the persistent storage
        }

    }
    /*This method retrives the total score of the player */
    public int getTotalScore()
    {
        if (PlayerPrefs.HasKey("totalScore"))                   //checking if the total score for the player exists in the persistent storage
        {
            return PlayerPrefs.GetInt("totalScore");            //if yes, return the previous total score
        }
        else
        {
            return 0;                                           //else return 0
        }
    }
}
