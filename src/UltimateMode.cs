/*
 * Runs a timed clock-setting mode in which each round picks a random 12-hour target in five-minute
 * steps. The target is shown as digits, words or a pair of sums, and some rounds add a fade during
 * which the hands are locked. The buttons step hour and minute counters and hands. CheckTime
 * either scores and starts a new round or cuts time from the TimeBehaviour on the same object.
 * That component owns the countdown, and this class sets its duration per level and refills it
 * each round. Its Lose message saves the score and scatters the clock's parts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UltimateMode : MonoBehaviour {

    const int GAME_CODE = 4;
    const int NO_RIGIDBODY = 2;
    const int TOGGLE_SOUND_ON = 0;

    //variables
    const int MAX_RANGE = 20;
    const int ROTATION_ANGLE = 30;
    const int DEFAULT_FONTSIZE = 140;
    const int STRING_FONTSIZE = 55;
    public GameObject Clock;
    public GameObject HourHand;
    public GameObject MinuteHand;
    public Animator Fade;
    [Header("Level Speed")]
    public Animator SpeedObject;
    public float WaitTime;
    public float LevelOne;
    public float LevelTwo;
    public float LevelThree;

    [Header("UI")]
    public Text DebugTimeText;
    public Text GeneratedTimeText;
    public Text ScoreText;
    public GameObject CheckButton;
    [Header("Prefabs")]
    public GameObject HourSFX;
    public GameObject MinuteSFX;
    public GameObject ScoreSFX;
    public GameObject ScoreEffect;
    public GameObject WrongSFX;
    public GameObject FadeTemp;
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
    /// <summary>
    /// Prompt style for the round: 1–4 until the first difficulty step, then 1–8, mapped to styles
    /// by the switch in GenerateTime.
    /// </summary>
    private int chance;
    /// <summary>
    /// While false the hand buttons only play FadeTemp; the fade coroutine clears it for the locked
    /// phase.
    /// </summary>
    private bool playerControl;
    private bool changeInDifficulty;
    /// <summary>
    /// Operands and operator written by the equation helpers; each call overwrites them, which is
    /// why Math appends the text between its two calls.
    /// </summary>
    private int p1, p2;
    private string mOperator;
    /// <summary>
    /// Set after a fade finishes so the next GenerateTime fires the Fade trigger once more and
    /// clears it.
    /// </summary>
    private bool hasFaded;
    [Header("Timer")]
    public float TimePenalty = 1.0f;




    public int Score { get; set; }

    void Awake() {
        // TimerDuration must be set before GenerateTime, because its closing RestartTime copies
        // TimerDuration into CountDown.
        GetComponent<TimeBehaviour>().CountDown = LevelOne;
        GetComponent<TimeBehaviour>().TimerDuration = LevelOne;
        toggleSound = PlayerPrefs.GetInt("ToggleSound");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GenerateTime();
    }

    void Update() {

    }

    void GenerateTime() {
        // Text and font are reset each round, since Math and Wordy shrink the font and Math
        // appends to the text.
        GeneratedTimeText.text = string.Empty;
        GeneratedTimeText.fontSize = DEFAULT_FONTSIZE;
        generatedHour = UnityEngine.Random.Range(1, 13);
        generatedMinute = UnityEngine.Random.Range(0, 12) * 5;
        convertNumberTime(generatedHour, generatedMinute);
        //debug
        DebugTimeText.text = generatedHour + ":" + addZeroPad(generatedMinute);
        //time in words generation 
        if (hasFaded) {
            Fade.SetTrigger("Fade");
            hasFaded = false;
        }
        GeneratedTimeText.text = generatedHour + ":" + addZeroPad(generatedMinute);
        playerControl = true;
        if (!changeInDifficulty)
            chance = UnityEngine.Random.Range(1, 5);
            else chance = UnityEngine.Random.Range(1, 9);
       
        // Cases: 1 digits only, 2 words, 3 digits then fade, 4 sums; 5–6 words then fade, 7–8 sums
        // then fade.
        switch (chance) {
            case 1: break;
            case 2:
                Wordy();
                break;
            case 3:
                StartCoroutine(RestartTime());
                break;
            case 4:
                Math();
                break;

            default:
                if (chance <= 6) {
                    Wordy();
                    StartCoroutine(RestartTime());
                }
                else {
                    Math();
                    StartCoroutine(RestartTime());
                }
                break;
        }
        // StartCoroutine has already run the fade coroutine up to its first wait, so this refill
        // lands before that coroutine pauses the timer 0.02 s later.
        GetComponent<TimeBehaviour>().RestartTime();
    }

    /// <summary>
    /// Builds "hour expression : minute expression", e.g. hour 9 and minute 40 may read "4+5 :
    /// 52-12".
    /// </summary>
    void Math() {
        GeneratedTimeText.fontSize = 110;
        GeneratedTimeText.text = string.Empty;

        makeRandEquation(generatedHour);
        GeneratedTimeText.text += p1 + mOperator + p2 + " : ";
        Debug.Log(p1 + mOperator + p2);
        makeRandEquation(generatedMinute);
        GeneratedTimeText.text += p1 + mOperator + p2;
        Debug.Log(p1 + mOperator + p2);
    }

    /// <summary>
    /// Branch order matters: 12:00, then minute 0, 30, 45 and 15 are caught before the general
    /// past/to cases, so 3:15 reads "quarter past three" and 3:00 "three o'clock".
    /// </summary>
    void Wordy() {
        GeneratedTimeText.fontSize = STRING_FONTSIZE;
        //Time Wordy Generation
        if (generatedHour == 12 && generatedMinute == 0) {
            int randomGen = UnityEngine.Random.Range(1, 3);
            switch (randomGen) {
                case 1: GeneratedTimeText.text = "noon"; break;
                case 2: GeneratedTimeText.text = "midnight"; break;
                case 3: GeneratedTimeText.text = "lunch time"; break;
            }

        }
        else if (generatedMinute == 0)
            GeneratedTimeText.text = stringHour + " " + stringMinute;
        else if (generatedMinute == 30)
            GeneratedTimeText.text = "half past " + stringHour;
        else if (generatedMinute == 45)
            {
            // Quarter to names the next hour: 4:45 gives "quarter to five", and 12:45 passes 13,
            // which converts to "one".
            convertNumberTime(generatedHour + 1, generatedMinute);
            GeneratedTimeText.text = "quarter to " + stringHour;
        }
        else if (generatedMinute == 15)
            GeneratedTimeText.text = "quarter past " + stringHour;
        else if (generatedMinute > 30) {
            // Counts down to the next hour using the minute table's remainders: 8:40 gives "twenty
            // to nine".
            convertNumberTime(generatedHour + 1, generatedMinute);
            GeneratedTimeText.text = stringMinute + " to " + stringHour;
        }
        else if (generatedMinute < 30)
            GeneratedTimeText.text = stringMinute + " past " + stringHour;
        //bonus time mofo
        else if (chance > 70) {
            int bonus = UnityEngine.Random.Range(0, 2);
            switch (bonus) {
                case 0: GeneratedTimeText.text = addZeroPad(generatedHour) + addZeroPad(generatedMinute); break;
                case 1:
                    int militaryTime = (12 +generatedHour) * 100 + generatedMinute;
                    if (militaryTime > 2400)
                        stringHour = "00";
                    else
                        stringHour = (12 + generatedHour) +"";
                    GeneratedTimeText.text = stringHour + addZeroPad(generatedMinute);
                    break;
            }
        }
    }

    public void HourButton() {
        if (playerControl) {
            // hour starts at 0, so the first press gives 1; after 12 it wraps to 1, and each step
            // turns the hand 30 degrees.
            hour++;
            if (hour == 13)
                hour = 1;
            Clock.GetComponent<Animator>().SetTrigger("Hour");
            HourHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(HourSFX);
        } else {
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(FadeTemp);
        }
    }
    public void MinuteButton() {
        if (playerControl) {
            // Minutes step by 5 and wrap from 55 to 0, the hand turning 30 degrees per step.
            minute = minute + 5;
            if (minute == 60)
                minute = 0;

            Clock.GetComponent<Animator>().SetTrigger("Minute");
            MinuteHand.transform.Rotate(new Vector3(0, 0, -ROTATION_ANGLE));

            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(MinuteSFX);
        } else {
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(FadeTemp);
        }
    }

    public void CheckTime() {
        // GenerateTime runs before ChangeDifficulty and Score++, so the switch sees the old score:
        // the eleventh correct answer finds Score 10 and applies LevelTwo to the round just
        // generated.
        if (generatedHour == hour && generatedMinute == minute) {
            GenerateTime();
            ChangeDifficulty();
            Score++;
            ScoreText.text = Score + string.Empty;
            SecondEffect();
            // A second effect follows 0.2 s later; Invoke looks the method up by name, so renaming
            // SecondEffect breaks it.
            Invoke("SecondEffect", 0.2f);
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(ScoreSFX);
        }

        else {
            if (toggleSound == TOGGLE_SOUND_ON)
                Instantiate(WrongSFX);
            // A miss takes TimePenalty seconds off CountDown and drops a marker onto the timer bar
            // at PenaltyPos, with its local scale reset because SetParent keeps world scale.
            GetComponent<TimeBehaviour>().DeductTime(TimePenalty);
            GameObject marker = Instantiate(PenaltyPrefab);
            marker.transform.SetParent(TimerBar.transform);
            marker.transform.localScale = Vector2.one;
            marker.transform.position = PenaltyPos.position;
        }
    }

    public void Lose() {
        GetComponent<StoreData>().CheckScore(GAME_CODE, Score);
        // Detaches every Clock child from index 2 on, always taking index 2 as the next child
        // shifts into it; the first two stay, and each freed part needs a Rigidbody.
        while (Clock.transform.childCount != NO_RIGIDBODY) {
            GameObject part = Clock.transform.GetChild(NO_RIGIDBODY).gameObject;
            part.transform.SetParent(null);
            part.GetComponent<Rigidbody>().isKinematic = false;
            // Integer bounds select the int overload with an exclusive maximum, so x and y fall in
            // −20..19 and z in 1..19 before being negated.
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
        // Minutes past 30 store the distance to the next hour: 35 gives "twenty-five", 50 gives
        // "ten".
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

    string addZeroPad(int single) {
        if (single < 10)
            return "0" + single;
        else
            return single + "";
    }

    void makeRandEquation(int num) {
        int op = UnityEngine.Random.Range(0, 2);
        if (op == 1)  //if op == 1 then generate addends
        {
            generateAddends(num);
        }
        else   //else generate subtrahends
        {
            generateSubtrahends(num);
        }


    }
    void generateAddends(int num) {
        // Splits num into two non-negative addends: num 7 with p1 3 gives "3+4".
        p1 = UnityEngine.Random.Range(0, num + 1);
        p2 = num - p1;
        mOperator = "+";
    }

    void generateSubtrahends(int num) {
        // p1 exceeds num by 0 to 12 and p2 is that excess, so p1 − p2 equals num: 45 with excess 7
        // gives "52-7".
        p1 = num + UnityEngine.Random.Range(0, 13);
        p2 = Mathf.Abs(num - p1);
        mOperator = "-";
    }
    void ChangeDifficulty() {
        // Only exact scores trigger: 10 widens the prompt styles and switches the timer to
        // LevelTwo, 20 to LevelThree, and 50 only awards an achievement.
        switch (Score) {
            case 10:
                changeInDifficulty = true;
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.ULTIMATE10);
                GetComponent<TimeBehaviour>().CountDown = LevelTwo;
                GetComponent<TimeBehaviour>().TimerDuration = LevelTwo;
                SpeedObject.SetTrigger("SpeedUp");
                break;
            case 20:
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.ULTIMATE20);
                GetComponent<TimeBehaviour>().CountDown = LevelThree;
                GetComponent<TimeBehaviour>().TimerDuration = LevelThree;
                SpeedObject.SetTrigger("SpeedUp");
                break;
            case 50:
                GetComponent<AchievementActor>().AchievementCompleted(AchievementList.ULTIMATE50);
                break;
        }

    }

    /// <summary>
    /// Hides the check button, refills the timer and pauses it 0.02 s later, locks the hands and
    /// fires Fade; after WaitTime it fires UnFade, restores the button, hands and timer, and sets
    /// hasFaded.
    /// </summary>
    IEnumerator RestartTime() {
        CheckButton.SetActive(false);
        GetComponent<TimeBehaviour>().RestartTime();
        yield return new WaitForSeconds(0.02f);
        GetComponent<TimeBehaviour>().enabled = false;
        playerControl = false;
        Fade.SetTrigger("Fade");
        yield return new WaitForSeconds(WaitTime);
        Fade.SetTrigger("UnFade");
        playerControl = true;
        CheckButton.SetActive(true);
        hasFaded = true;
        GetComponent<TimeBehaviour>().enabled = true;
    }
}
