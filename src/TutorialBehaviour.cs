/*
 * Walks the player through the clock controls in three stages. The hour button counts three
 * presses to unlock the minute button. The minute button then counts three presses, after which a
 * random target time appears as digit sprites along with the check button. Hour and minute keep
 * advancing from the tutorial presses, so the player steps on until the hands match the target,
 * and a match completes the tutorial achievement and returns to the menu. A saved "Tutorial"
 * preference drives the never-show toggle's sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialBehaviour : MonoBehaviour {
    const int ROTATION_ANGLE = 30;
    const int TOGGLE_SOUND_ON = 0;
    //variables
    public GameObject Clock;
    public GameObject HourHand;
    public GameObject MinuteHand;
    public ChangeScene Transition;
    [Header("UI")]
    public GameObject CheckButton;
    public GameObject TutorialBox;
    public GameObject TutorialBox2;
    public GameObject Tutorial1;
    public GameObject Tutorial2;
    public GameObject Tutorial3;
    public GameObject Tutorial4;
    public GameObject TimeSprite;

    public Image HourSprite1;
    public Image HourSprite2;
    public Image MinuteSprite1;
    public Image MinuteSprite2;

    public Image NeverShow;
    public Sprite ShowTutorial;
    public Sprite NoTutorial;

    [Header("Prefabs")]
    public GameObject HourSFX;
    public GameObject MinuteSFX;
    public GameObject ScoreSFX;
    public GameObject ScoreEffect;
    public GameObject WrongSFX;

    [Header("Tutorial stuff")]
    public bool HourCheck;
    public bool MinuteCheck;
    private int hour;
    private int minute;
    private int toggleSound;
    private int generatedHour;
    private int generatedMinute;
    /// <summary>
    /// Presses counted toward each stage; only the first three matter, since the stage flags stop
    /// further counting.
    /// </summary>
    int hourTutorialCount, minuteTutorialCount;




    public int Score { get; set; }

    /// <summary>
    /// A missing "Tutorial" key reads as 0 and shows ShowTutorial; a missing "ToggleSound" key also
    /// reads as 0, which is the sound-on value.
    /// </summary>
    void Awake() {
        if (PlayerPrefs.GetInt("Tutorial") == 0) {
            NeverShow.sprite = ShowTutorial;
        } else {
            NeverShow.sprite = NoTutorial;
        }
        toggleSound = PlayerPrefs.GetInt("ToggleSound");
        // hour never goes above 12 and minute never above 55, so these values keep CheckTime from
        // matching until GenerateTime replaces them.
        generatedHour = 69;
        generatedMinute = 69;
    }

    void Update() {

    }

    public void ToggleTutorial() {
        if (PlayerPrefs.GetInt("Tutorial") == 0) {
            NeverShow.sprite = NoTutorial;
            PlayerPrefs.SetInt("Tutorial", 1);
        } else {
            NeverShow.sprite = ShowTutorial;
            PlayerPrefs.SetInt("Tutorial", 0);
        }
    }

    void GenerateTime() {
        //toggles 
        TimeSprite.SetActive(true);
        generatedHour = UnityEngine.Random.Range(1, 13);
        generatedMinute = UnityEngine.Random.Range(0, 12) * 5;
        // Each digit picks the child of this object at that index, e.g. hour 12 uses children 1
        // and 2, and minute 5 uses children 0 and 5.
        HourSprite1.sprite = transform.GetChild((generatedHour / 10)).GetComponent<Image>().sprite;
        HourSprite2.sprite = transform.GetChild((generatedHour % 10)).GetComponent<Image>().sprite;
        MinuteSprite1.sprite = transform.GetChild((generatedMinute / 10)).GetComponent<Image>().sprite;
        MinuteSprite2.sprite = transform.GetChild((generatedMinute % 10)).GetComponent<Image>().sprite;
    }

    public void HourButton() {
        if (!HourCheck) {
            hourTutorialCount++;
            if (hourTutorialCount == 3) {
                HourCheck = true;
                Instantiate(ScoreSFX);
                Tutorial1.SetActive(false);
                Tutorial2.SetActive(true);
            }
        }


        // hour starts at 0, so the first press gives 1, and 12 wraps to 1; each press turns the
        // hand 30 degrees, one twelfth of a turn.
        hour++;
        if (hour == 13)
            hour = 1;
        Clock.GetComponent<Animator>().SetTrigger("Hour");
        HourHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

        if (toggleSound == TOGGLE_SOUND_ON)
            Instantiate(HourSFX);
    }
    public void MinuteButton() {
        // Until the hour stage is done the minute button does nothing, not even moving the hand.
        if (HourCheck) {
            if (!MinuteCheck) {
                minuteTutorialCount++;
                if (minuteTutorialCount == 3) {
                    MinuteCheck = true;
                    Instantiate(ScoreSFX);
                    TutorialBox.SetActive(false);
                    TutorialBox2.SetActive(true);
                    CheckButton.SetActive(true);
                    GenerateTime();
                }
            }

            minute = minute + 5;
            if (minute == 60)
                minute = 0;
            Clock.GetComponent<Animator>().SetTrigger("Minute");
            MinuteHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(MinuteSFX);
        }
    }

    public void CheckTime() {
        if (generatedHour == hour && generatedMinute == minute) {
            Tutorial3.SetActive(false);
            Tutorial4.SetActive(true);
            // A match also spawns a score effect aimed at the clock and loads Menu after 2
            // seconds; a wrong answer only plays a sound.
            GetComponent<AchievementActor>().AchievementCompleted(AchievementList.TUTORIAL);
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(ScoreSFX);

            GameObject effect = Instantiate(ScoreEffect);
            effect.GetComponent<ScoreBehaviour>().Clock = Clock;
            Transition.TransitScene("Menu", 2.0f);
        } else {
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(WrongSFX);
        }
        
    }
}
