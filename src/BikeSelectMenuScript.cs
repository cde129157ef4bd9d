using UnityEngine;

/*This script manages to select bike for the player*/
public class BikeSelectMenuScript : MonoBehaviour
{
    public ScoreKeeperScript scoreKeeper;       //Score keeper object to track total points
    public GameObject bike1Selected;            //Game object showing bike 1 selected
    public GameObject bike2Selected;            //Game object showing bike 2 selected
    public GameObject bike3Selected;            //Game object showing bike 3 selected
    public GameObject bike2lock;                //Game object showing bike 2 is locked
    public GameObject bike3lock;                //Game object showing bike 3 is locked
    public GameObject bike2points;              //Game object showing bike 2's points
    public GameObject bike3points;              //Game object showing bike 3's points
    public RectTransform bikeSelectionPanel;    //Transform component for bike selection panel
    private int totalScore = 0;                 //Total player's score
    private int unlockBike2Points = 5000;       //Points required to unlock bike 2
    private int unlockBike3Points = 8000;       //Points required to unlock bike 3
    private bool panelPlaced = false;           //Whether the panel was scrolled to the saved bike

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so unlocks take effect as soon as the total score crosses a threshold.
        totalScore = scoreKeeper.getTotalScore();   //getting total score to check which bike's are unlocked
        // Once unlocked, the lock and points badges are only hidden, never shown again by this
        // script.
        if (totalScore >= unlockBike2Points)        //checking if total score is greater than unlock points for bike 2
        {
            bike2points.SetActive(false);           //if yes les disable the points game object
            bike2lock.SetActive(false);             //and unlock the bike
        }
        if (totalScore >= unlockBike3Points)        //checking if total score is greater than unlock points for bike 3
        {
            bike3points.SetActive(false);           //if yes les disable the points game object
            bike3lock.SetActive(false);             //and unlock the bike
        }

        //Get the prefencess for user's bike selection
        if (PlayerPrefs.HasKey("selectedBike"))
        {
            Vector3 panelPos = bikeSelectionPanel.transform.localPosition;
            // A stored bike number other than 1, 2 or 3 changes neither the highlight nor the
            // panel.
            int selectedBike = PlayerPrefs.GetInt("selectedBike");
            if (selectedBike == 1)
            {
                bike1Selected.SetActive(true);
                bike2Selected.SetActive(false);
                bike3Selected.SetActive(false);
            }
            if (selectedBike == 2)
            {
                bike1Selected.SetActive(false);
                bike2Selected.SetActive(true);
                bike3Selected.SetActive(false);
                // Scrolls the carousel once so the chosen bike is on screen, then leaves it to the
                // player; bike 1 keeps the panel's current position.
                panelPos.x = -100.2174f;
                if (!panelPlaced)
                {
                    bikeSelectionPanel.transform.localPosition = panelPos;
                }
            }
            if (selectedBike == 3)
            {
                bike1Selected.SetActive(false);
                bike2Selected.SetActive(false);
                bike3Selected.SetActive(true);
                panelPos.x = -234.5015f;
                if (!panelPlaced)
                {
                    bikeSelectionPanel.transform.localPosition = panelPos;
                }
            }
            panelPlaced = true;
        }
        //by default select bike 1
        else
        {
            // First run writes bike 1, so the HasKey branch handles every later frame.
            PlayerPrefs.SetInt("selectedBike", 1);
        }

    }

    //Event: when user select bike 1
    public void selectBike1()
    {
        PlayerPrefs.SetInt("selectedBike", 1);
        bike1Selected.SetActive(true);
        bike2Selected.SetActive(false);
        bike3Selected.SetActive(false);
    }
    // Event: when user select bike 2
    public void selectBike2()
    {
        // Uses the totalScore cached by Update, so a click before the first Update sees 0 and is
        // ignored.
        if (totalScore >= unlockBike2Points)
        {
            PlayerPrefs.SetInt("selectedBike", 2);
            bike1Selected.SetActive(false);
            bike2Selected.SetActive(true);
            bike3Selected.SetActive(false);
        }
    }
    // Event: when user select bike 3
    public void selectBike3()
    {
        if (totalScore >= unlockBike3Points)
        {
            PlayerPrefs.SetInt("selectedBike", 3);
            bike1Selected.SetActive(false);
            bike2Selected.SetActive(false);
            bike3Selected.SetActive(true);
        }
    }
}
