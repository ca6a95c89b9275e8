/*
 * Runs a timed words mode in which each round picks a random 12-hour target in five-minute steps.
 * A 1–99 roll decides whether the target is shown as plain digits, a spoken phrase or a four-digit
 * form. The hour and minute buttons step counters and hands. CheckTime either scores and starts a
 * new round or takes time off the TimeBehaviour on the same object. That component owns the
 * countdown, and this class sets its duration per level and refills it every round. Its Lose
 * message saves the score and scatters the clock's parts.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordyMode : MonoBehaviour {

    const int GAME_CODE = 1;
    const int MAX_RANGE = 20;
    const int ROTATION_ANGLE = 30;
    const int DEFAULT_FONTSIZE = 140;
    const int STRING_FONTSIZE = 55;
    const int TOGGLE_SOUND_ON = 0;

    //variables
    public GameObject Clock;
    public GameObject HourHand;
    public GameObject MinuteHand;
    [Header("Level Speed")]
    public Animator SpeedObject;
    public float LevelOne;
    public float LevelTwo;
    public float LevelThree;

    [Header("UI")]
    public Text DebugTimeText;
    public Text GeneratedTimeText;
    public Text ScoreText;

    [Header("Prefabs")]
    public GameObject HourSFX;
    public GameObject MinuteSFX;
    public GameObject ScoreSFX;
    public GameObject ScoreEffect;
    public GameObject WrongSFX;
    public Transform PenaltyPos;
    public GameObject TimerBar;
    public GameObject PenaltyPrefab;
    private int hour;
    private int minute;
    private int toggleSound;
    private int generatedHour;
    private int generatedMinute;
    private string stringHour;
    private string stringMinute;
    private int crazyChance;
    [Header("Timer")]
    public float TimePenalty = 1.0f;




    public int Score { get; set; }

    void Awake() {
        // TimerDuration must be set before GenerateTime, whose closing RestartTime copies it into
        // CountDown.
        GetComponent<TimeBehaviour>().CountDown = LevelOne;
        GetComponent<TimeBehaviour>().TimerDuration = LevelOne; 
        toggleSound = PlayerPrefs.GetInt("ToggleSound");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GenerateTime();
    }

    void Update() {

    }

    void GenerateTime() {
        GeneratedTimeText.fontSize = DEFAULT_FONTSIZE;
        generatedHour = UnityEngine.Random.Range(1, 13);
        generatedMinute = UnityEngine.Random.Range(0, 12) * 5;
        convertNumberTime(generatedHour, generatedMinute);
        //debug
        DebugTimeText.text = generatedHour + ":" + addZeroPad(generatedMinute);
        //time in words generation 
        crazyChance = UnityEngine.Random.Range(1, 100);
        // The roll runs 1–99: up to 20 shows digits (20 values), 21–70 words (50 values), and
        // 71–99 a four-digit form (29 values).
        if (crazyChance <= 20)
            GeneratedTimeText.text = generatedHour + ":" + addZeroPad(generatedMinute);
        else if (crazyChance > 20 && crazyChance <= 70) {
            GeneratedTimeText.fontSize = STRING_FONTSIZE;
            // Word branch order matters: 12:00 first, then minute 0, 30, 45 and 15, before the
            // general cases; 6:00 reads "six o'clock".
            if (generatedHour == 12 && generatedMinute == 0) {
                int randomGen = UnityEngine.Random.Range(1, 3);
                switch(randomGen) {
                    case 1: GeneratedTimeText.text = "noon"; break;
                    case 2: GeneratedTimeText.text = "midnight"; break;
                    case 3: GeneratedTimeText.text = "lunch time"; break;
                }

            }
            else if (generatedMinute == 0)
                GeneratedTimeText.text = stringHour + " " + stringMinute;
            else if (generatedMinute == 30)
                GeneratedTimeText.text = "half past " + stringHour;
            else if (generatedMinute == 45) {
                // Quarter to uses the next hour, e.g. 4:45 gives "quarter to five"; 12:45 passes
                // 13, which the table calls "one".
                convertNumberTime(generatedHour + 1, generatedMinute);
                GeneratedTimeText.text = "quarter to " + stringHour;
            }
            else if (generatedMinute == 15)
                GeneratedTimeText.text = "quarter past " + stringHour;
            else if (generatedMinute > 30) {
                // Other minutes past 30 count to the next hour via the table's remainders, so 8:40
                // gives "twenty to nine"; under 30 they count past, so 8:20 gives "twenty past
                // eight".
                convertNumberTime(generatedHour + 1, generatedMinute);
                GeneratedTimeText.text = stringMinute + " to " + stringHour;
            }
            else if (generatedMinute < 30)
                GeneratedTimeText.text = stringMinute + " past " + stringHour;
        //bonus time mofo
        } else if(crazyChance > 70) {
            // Case 0 pads both parts, so 7:05 gives "0705"; case 1 adds 12 to the hour.
            int bonus = UnityEngine.Random.Range(0, 2);
            switch (bonus) {
                case 0: GeneratedTimeText.text = addZeroPad(generatedHour) + addZeroPad(generatedMinute); break;
                case 1:
                    // 3:15 gives 1515 and reads "1515"; 12:05 gives 2405, above 2400, so the hour
                    // becomes "00" and reads "0005"; 12:00 gives 2400, not above it, and reads
                    // "2400".
                    int militaryTime = (12 +generatedHour) * 100 + generatedMinute;
                    if (militaryTime > 2400)
                        stringHour = "00";
                    else
                        stringHour = (12 + generatedHour) +"";
                    GeneratedTimeText.text = stringHour + addZeroPad(generatedMinute);
                    break;
            }
        }
        GetComponent<TimeBehaviour>().RestartTime();
    }

    public void HourButton() {
        // hour starts at 0, so the first press gives 1 and 12 wraps to 1; minute steps by 5 and
        // wraps 55 to 0, each step turning its hand 30 degrees.
        hour++;
        if (hour == 13)
            hour = 1;
        Clock.GetComponent<Animator>().SetTrigger("Hour");
        HourHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

        if (toggleSound == TOGGLE_SOUND_ON)
            Instantiate(HourSFX);
    }
    public void MinuteButton() {
        minute = minute + 5;
        if (minute == 60)
            minute = 0;

        Clock.GetComponent<Animator>().SetTrigger("Minute");
        MinuteHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

        if (toggleSound == TOGGLE_SOUND_ON)
            Instantiate(MinuteSFX);
    }

    public void CheckTime() {
        // GenerateTime runs before ChangeDifficulty and Score++, so the eleventh correct answer
        // finds Score 10 and applies LevelTwo to the round just generated.
        if (generatedHour == hour && generatedMinute == minute) {
            GenerateTime();
            ChangeDifficulty();
            Score++;
            ScoreText.text = Score + string.Empty;
            SecondEffect();
            // Invoke finds SecondEffect by name 0.2 s later, giving a second burst; renaming the
            // method breaks it.
            Invoke("SecondEffect", 0.2f);
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(ScoreSFX);
        }

        else {
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(WrongSFX);
            Debug.Log("CHECKING INSTANTIATE");
            // A miss cuts TimePenalty seconds from CountDown and drops a marker parented to the
            // timer bar at PenaltyPos, with its scale reset since SetParent keeps world scale.
            GetComponent<TimeBehaviour>().DeductTime(TimePenalty);
            GameObject marker = Instantiate(PenaltyPrefab);
            marker.transform.SetParent(TimerBar.transform);
            marker.transform.localScale = Vector2.one;
            marker.transform.position = PenaltyPos.position;
        }
    }

    public void Lose() {
        GetComponent<StoreData>().CheckScore(GAME_CODE, Score);
        // Detaches each Clock child from index 2 on, always taking index 2 as the next shifts into
        // it; the first two stay, and each freed part needs a Rigidbody for its random impulse.
        while (Clock.transform.childCount != 2) {
            GameObject part = Clock.transform.GetChild(2).gameObject;
            part.transform.SetParent(null);
            part.GetComponent<Rigidbody>().isKinematic = false;
            // Integer bounds select the int overload, so x and y fall in −20..19 and z in 1..19
            // before negation.
            float forceX = UnityEngine.Random.Range(-MAX_RANGE, MAX_RANGE);
            float forceY = UnityEngine.Random.Range(-MAX_RANGE, MAX_RANGE);
            float forceZ = UnityEngine.Random.Range(1, MAX_RANGE);
            part.GetComponent<Rigidbody>().AddForce(new Vector3(forceX, forceY, -(forceZ)), ForceMode.Impulse);
        }
        if (toggleSound == TOGGLE_SOUND_ON)
            GetComponent<AudioSource>().Play();

        Destroy(this);
    }

    void SecondEffect() {
        GameObject effect = Instantiate(ScoreEffect);
        effect.GetComponent<ScoreBehaviour>().Clock = Clock;
    }

    /// <summary>
    /// Sets stringHour and stringMinute; 13 maps to "one" for next-hour phrasing, and minutes past
    /// 30 store the distance to the hour, e.g. 35 gives "twenty-five".
    /// </summary>
    void convertNumberTime(int genHour, int genMin) {
        switch (genHour) {
            case 1: stringHour = "one"; break;
            case 2: stringHour = "two"; break;
            case 3: stringHour = "three"; break;
            case 4: stringHour = "four"; break;
            case 5: stringHour = "five"; break;
            case 6: stringHour = "six"; break;
            case 7: stringHour = "seven"; break;
            case 8: stringHour = "eight"; break;
            case 9: stringHour = "nine"; break;
            case 10: stringHour = "ten"; break;
            case 11: stringHour = "eleven"; break;
            case 12: stringHour = "twelve"; break;
            case 13: stringHour = "one"; break;
        }
        switch (genMin) {
            case 0: stringMinute = "o'clock"; break;
            case 5: stringMinute = "five"; break;
            case 10: stringMinute = "ten"; break;
            case 15: stringMinute = "fifteen"; break;
            case 20: stringMinute = "twenty"; break;
            case 25: stringMinute = "twenty-five"; break;
            case 30: stringMinute = "thirty"; break;
            case 35: stringMinute = "twenty-five"; break;
            case 40: stringMinute = "twenty"; break;
            case 45: stringMinute = "fifteen"; break;
            case 50: stringMinute = "ten"; break;
            case 55: stringMinute = "five"; break;
        }

    }

    /// <summary>
    /// Pads single digits: 5 gives "05".
    /// </summary>
    string addZeroPad(int single) {
        if (single < 10)
            return "0" + single;
        else
            return single + "";
    }


    /// <summary>
    /// CountDown and TimerDuration are both set here, so each later RestartTime keeps the new speed.
    /// </summary>
    void ChangeDifficulty() {
        // Exact matches only, so each threshold fires once as Score rises by one; 50 only awards
        // the achievement.
        switch (Score) {
            case 10:
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.WORDY10);
                GetComponent<TimeBehaviour>().CountDown = LevelTwo;
                GetComponent<TimeBehaviour>().TimerDuration = LevelTwo;
                SpeedObject.SetTrigger("SpeedUp");
                break;
            case 20:
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.WORDY20);
                GetComponent<TimeBehaviour>().CountDown = LevelThree;
                GetComponent<TimeBehaviour>().TimerDuration = LevelThree;
                SpeedObject.SetTrigger("SpeedUp");
                break;
            case 50:
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.WORDY50);
                break;
        }

    }
}
