/*
 * Unlocks and scrolls a level select panel from saved progress, then loads only levels the player
 * has reached. Start runs the check for the chapter set in myChapter. Each saved "levelN" key it
 * finds hides the next lock in order, raises canLoadLevel by one and moves the panel to an x
 * position for that level. selectLevel later compares the requested number against canLoadLevel,
 * so it relies on Start having run. The panel ends at the position of the last key found.
 */
using UnityEngine;

/*This script managess to select level*/
public class LevelSelectMenu : MonoBehaviour
{
    /// <summary>
    /// Locks are hidden front to back, one per saved key found, so the array needs at least as many
    /// entries as keys the chapter can find: 17 for chapter 1 and 11 for chapter 2.
    /// </summary>
    public GameObject[] locks;                  //Game object array representing locks
    public RectTransform levelSelectPanel;      //Transform component for level selection panel
    /// <summary>
    /// Highest level number selectLevel accepts. It is set only in Start, so when myChapter is
    /// neither 1 nor 2 it stays 0 and every positive level is refused.
    /// </summary>
    private int canLoadLevel;                   
    public int myChapter;

    // Use this for initialization
    void Start()
    {
        if (myChapter == 1)
        {
            checkPlayerProgressChapter1();
        }
        if (myChapter == 2)
        {
            checkPlayerProgressChapter2();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs once from Start. It reads the panel position before the loop and writes it back for
    /// every key found.
    /// </summary>
    private void checkPlayerProgressChapter1()         //checks player progress to unlock current reacheable level
    {
        Vector3 panelPos = levelSelectPanel.transform.localPosition;
        string levelName;
        // j counts keys found so far, not the loop index, so a gap in the saved keys still hides
        // locks from index 0 upward without skipping any.
        int j = 0;  //variable represeting the accessible index of lock array
        // Level 1 is always playable, and each saved key adds one. Example: with keys level1 and
        // level2 saved, canLoadLevel becomes 3, locks[0] and locks[1] are hidden, and the panel
        // sits at x 1862.36.
        canLoadLevel = 1;
        for (int i = 1; i <= 17; i++)   //loop to check each level
        {
            levelName = "level" + i;
            // A missing key does not end the loop. Later saved keys still count, and each key
            // found overwrites the panel position, so the last one wins.
            if (PlayerPrefs.HasKey(levelName))
            {
                canLoadLevel++;
                locks[j].SetActive(false);
                j++;
                // Only x changes here; y and z keep the panel's starting local position.
                switch (i)
                {
                    case 1:
                        panelPos.x = 2165.743f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 2:
                        panelPos.x = 1862.36f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 3:
                        panelPos.x = 1555.818f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 4:
                        panelPos.x = 1258.138f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 5:
                        panelPos.x = 963.5608f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 6:
                        panelPos.x = 659.6774f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 7:
                        panelPos.x = 361.3545f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 8:
                        panelPos.x = 63.99921f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 9:
                        panelPos.x = -240.9938f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 10:
                        panelPos.x = -547.3761f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 11:
                        panelPos.x = -838.8557f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 12:
                        panelPos.x = -1137.261f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 13:
                        panelPos.x = -1431.942f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 14:
                        panelPos.x = -1731.989f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 15:
                        panelPos.x = -2031.441f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 16:
                        panelPos.x = -2337.2f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 17:
                        panelPos.x = -2642.581f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 18:
                        panelPos.x = -2642.581f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                }
            }
        }
    }
    private void checkPlayerProgressChapter2()
    {
        Vector3 panelPos = levelSelectPanel.transform.localPosition;
        string levelName;
        int j = 0;
        // Chapter 2 starts counting at 18. Example: with keys level18 and level19 saved,
        // canLoadLevel becomes 20, locks[0] and locks[1] are hidden, and the panel sits at x
        // 1102.98.
        canLoadLevel = 18;
        for (int i = 19; i <= 29; i++)
        {
            // The key lags the loop index by one, so keys level18 through level28 are read. While
            // keys are contiguous, the switch case equals the new canLoadLevel.
            levelName = "level" + (i - 1);
            if (PlayerPrefs.HasKey(levelName))
            {
                canLoadLevel++;
                locks[j].SetActive(false);
                j++;
                switch (i)
                {
                    case 19:
                        panelPos.x = 1379.146f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 20:
                        panelPos.x = 1102.98f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 21:
                        panelPos.x = 783.2119f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 22:
                        panelPos.x = 479.6494f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 23:
                        panelPos.x = 179.237f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 24:
                        panelPos.x = -122.4254f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 25:
                        panelPos.x = -440.7989f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 26:
                        panelPos.x = -733.9576f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 27:
                        panelPos.x = -1043.103f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 28:
                        panelPos.x = -1339.368f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;
                    case 29:
                        panelPos.x = -1608.613f;
                        levelSelectPanel.transform.localPosition = panelPos;
                        break;

                }
            }
        }

    }

    //this method loads the user selected level
    public void selectLevel(int levelNo)
    {
        string sceneName = "level";
        // Levels above canLoadLevel are ignored with no message. The scene name is "level" plus
        // the number; for example, selectLevel(3) loads scene "level3" only when canLoadLevel is 3
        // or more.
        if (levelNo <= canLoadLevel)
        {
            sceneName += levelNo;
            Debug.Log(sceneName);
            Application.LoadLevel(sceneName);
        }
    }
}
