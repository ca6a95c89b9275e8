/*
 * Plays the Tutorial, Wordy and Ultimate modes through the GameTest helpers and checks scores, the
 * timer, penalties, achievements and the save file. Each round is answered by reading the hidden
 * DebugTimeText and stepping the hour and minute buttons until the hands match. The hour and
 * minute fields remember where the test last left the hands, because the buttons only step forward
 * and SetClock counts its presses from there. SetClock sends its presses with no frame between
 * them, while Press and Answer let one frame pass after the check.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameModeTests : GameTest
{
    /// <summary>
    /// Both start at zero; the first hour step turns 0 into 1, so from a fresh start reaching 12
    /// takes twelve presses.
    /// </summary>
    int hour, minute;

    /// <summary>Turns the hands from where this test left them to the time given.</summary>
    void SetClock(string owner, int toHour, int toMinute)
    {
        // Hours run 1 to 12 and wrap with hour % 12 + 1, so going from 11 to 2 sends three presses
        // (11, 12, 1, 2); minutes step by 5 and wrap at 60, so going from 50 to 5 is also three
        // presses, and the target minute has to be a multiple of 5 for that loop to stop.
        for (; hour != toHour; hour = hour % 12 + 1)
            Find(owner).SendMessage("HourButton");
        for (; minute != toMinute; minute = (minute + 5) % 60)
            Find(owner).SendMessage("MinuteButton");
    }

    /// <summary>Sets the time that the mode's hidden debug text gives, and checks it.</summary>
    void Answer()
    {
        // The debug text reads h:mm, so "7:05" gives [7, 5].
        int[] time = Get<Text>("DebugTimeText").text.Split(':').Select(int.Parse).ToArray();
        SetClock("Game", time[0], time[1]);
        Press("Game", "CheckTime");
    }

    [Fact]
    public void TutorialStepsLeadToTheTimeToSetAndTheRightTimeGivesTheAchievement()
    {
        Load("Tutorial");
        Press("Tutorial", "ToggleTutorial");
        // Toggling writes the Tutorial pref and swaps the NeverShow icon; a second toggle sets
        // both back.
        Assert.Equal((1, "NoTutorial"), (PlayerPrefs.GetInt("Tutorial"), Get<Image>("NeverShow").sprite.name));
        Press("Tutorial", "ToggleTutorial");
        Assert.Equal((0, "ShowTutorial"), (PlayerPrefs.GetInt("Tutorial"), Get<Image>("NeverShow").sprite.name));
        Press("Tutorial", "MinuteButton");
        // At the first tutorial step a minute press leaves the minute hand at 0°, and only the
        // third hour press brings up Tutorial2.
        Assert.Equal(0, Find("MinuteHand").transform.eulerAngles.z);
        for (int i = 0; i < 3; i++) {
            Assert.False(Find("Tutorial2").activeSelf);
            Press("Tutorial", "HourButton");
        }
        Assert.True(Find("Tutorial2").activeSelf && !Find("Tutorial1").activeSelf);
        for (int i = 0; i < 3; i++)
            Press("Tutorial", "MinuteButton");
        (hour, minute) = (3, 15);
        Assert.True(Find("TimeSprite").activeInHierarchy && Find("CheckButton").activeSelf);
        string Digits(string a, string b) => Get<Image>(a).sprite.name + Get<Image>(b).sprite.name;
        // The time to set is read from the names of four digit sprites, so "0", "4", "3" and "0"
        // give 4:30.
        int shownHour = int.Parse(Digits("HourSprite1", "HourSprite2")), shownMinute = int.Parse(Digits("MinuteSprite1", "MinuteSprite2"));
        // If the asked time is already on the hands, one hour press makes the first check a wrong
        // answer.
        if ((shownHour, shownMinute) == (3, 15))
            SetClock("Tutorial", 4, 15);
        Press("Tutorial", "CheckTime");
        // A wrong time neither unlocks the achievement nor shows the last tutorial panel.
        Assert.False(Save().AchList[AchievementList.TUTORIAL] || Find("Tutorial4").activeSelf);
        SetClock("Tutorial", shownHour, shownMinute);
        Press("Tutorial", "CheckTime");
        Assert.True(Find("Tutorial4").activeSelf && Save().AchList[AchievementList.TUTORIAL]);
        // After the right time, the scene is back at the menu within 2.6 s.
        Wait(2.6f);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void WordyShowsDigitsWordsOr24HourScoresAndAtTimeOutSavesThrowsAndLoadsTheScore()
    {
        Load("Wordy");
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int round = 1; round <= 60; round++) {
            string shown = Get<Text>("TimeText").text, debug = Get<Text>("DebugTimeText").text;
            // There are three display kinds: four digits are a 24-hour time, text equal to the
            // debug text counts as digits, and anything else counts as words.
            if (Regex.IsMatch(shown, @"^\d{4}$")) {
                int[] time = debug.Split(':').Select(int.Parse).ToArray();
                // Hours are compared modulo 12, so "1545" matches 3:45, and "0030" or "1230"
                // matches 12:30 because 12 % 12 is 0.
                Assert.Equal((time[0] % 12, time[1]), (int.Parse(shown) / 100 % 12, int.Parse(shown) % 100));
                seen.Add("24-hour");
            } else
                seen.Add(shown == debug ? "digits" : "words");
            Answer();
            // Each right answer adds one to the score shown.
            Assert.Equal("" + round, Get<Text>("ScoreText").text);
        }
        // All three display kinds have to turn up within the 60 rounds.
        Assert.Equal(3, seen.Count);

        // Makes sure the next check is wrong; the hour field is left as it was because no further
        // answer follows.
        if (Get<Text>("DebugTimeText").text == hour + ":" + minute.ToString("00"))
            Find("Game").SendMessage("HourButton");
        TimeBehaviour timer = Get<TimeBehaviour>("Game");
        float before = timer.CountDown;
        Find("PenaltyPos").transform.position = new Vector3(5, 0, 0);
        Press("Game", "CheckTime");
        // A wrong time takes about one second off the countdown and puts a Penalty clone under
        // TimerBar at PenaltyPos, while the score stays at 60.
        Assert.InRange(before - timer.CountDown, 1, 1.1f);
        Transform penalty = Find("TimerBar").transform.GetChild(0);
        Assert.Equal(("Penalty(Clone)", new Vector3(5, 0, 0)), (penalty.gameObject.name, penalty.position));
        Assert.Equal("60", Get<Text>("ScoreText").text);

        // Once the countdown runs out, the score is stored as both the current score and the mode
        // record and added to currency, the clock keeps two children and Feet is no longer
        // kinematic; three seconds later the score scene loads.
        Wait(5);
        Assert.Equal((60, 60), (PlayerPrefs.GetInt("CurrentScore"), PlayerPrefs.GetInt("GameModeScore")));
        Assert.Equal(60, Save().Currency);
        Assert.Equal(2, Find("Clock").transform.childCount);
        Assert.False(Get<Rigidbody>("Feet").isKinematic);
        Wait(3);
        Assert.Equal("WordyScore", Host.Scene);
    }

    [Fact]
    public void AchievementAtWordyScoreTenLandsInTheSaveAndKeepsWhatWasThere()
    {
        // Seeds the save with a record of 40 in mode 1, which adds 40 currency, then buys item 1
        // for 10, leaving 30; the later assert shows all three survive the Wordy run.
        StoreData before = Save();
        before.CheckScore(1, 40);
        before.BuyItem(10, 1);
        Load("Wordy");
        for (int round = 0; round < 11; round++)
            Answer();
        StoreData after = Save();
        Assert.True(after.AchList[AchievementList.WORDY10]);
        Assert.Equal((30, 40, true), (after.Currency, after.gameScores[1], after.ShopItem[1]));
        // By then the countdown is between 6.9 and 7 and the Speed animator has had one SpeedUp
        // trigger; one more answer leaves the countdown in the same range.
        Assert.InRange(Get<TimeBehaviour>("Game").CountDown, 6.9f, 7);
        Assert.Equal(new[] { "SpeedUp" }, Get<Animator>("Speed").triggers);
        Answer();
        Assert.InRange(Get<TimeBehaviour>("Game").CountDown, 6.9f, 7);
    }

    [Fact]
    public void UltimateShowsSumsThatGiveTheTimeAndLocksTheHandsWhileTheTimeIsMemorised()
    {
        Load("Ultimate");
        bool sum = false, memorised = false;
        // Runs until both a sum display and a memorise phase have been seen after round 12, or
        // until 200 rounds pass.
        for (int round = 0; round < 200 && !(sum && memorised && round > 12); round++) {
            if (round == 12)
                Assert.InRange(Get<TimeBehaviour>("Game").CountDown, 6.9f, 7);
            // Matches displays such as "5-2 : 20+25", which Part turns into 3 and 45 to compare
            // with "3:45".
            Match parts = Regex.Match(Get<Text>("TimeText").text, @"^(\d+)([+-])(\d+) : (\d+)([+-])(\d+)$");
            if (parts.Success) {
                int Part(int at) => int.Parse(parts.Groups[at].Value) + (parts.Groups[at + 1].Value == "+" ? 1 : -1) * int.Parse(parts.Groups[at + 2].Value);
                Assert.Equal(Get<Text>("DebugTimeText").text, Part(1) + ":" + Part(4).ToString("00"));
                sum = true;
            }
            // A hidden check button marks the memorise phase: the hour button does not turn the
            // hand, the countdown holds for a second, and the check button is back within about
            // two seconds.
            if (!Find("CheckButton").activeSelf) {
                Wait(0.1f);
                float angle = Find("HourHand").transform.eulerAngles.z, left = Get<TimeBehaviour>("Game").CountDown;
                Press("Game", "HourButton");
                Assert.Equal(angle, Find("HourHand").transform.eulerAngles.z);
                Wait(1);
                Assert.Equal(left, Get<TimeBehaviour>("Game").CountDown);
                Wait(1);
                Assert.True(Find("CheckButton").activeSelf);
                memorised = true;
            }
            Answer();
        }
        Assert.True(sum && memorised);
    }

    [Fact]
    public void TimerFillIsTheTimeLeftAndLoseIsSentOnceAtZero()
    {
        Load("Wordy");
        TimeBehaviour timer = Get<TimeBehaviour>("Game");
        Wait(4);
        // After 4 s the bar's fill equals CountDown / TimerDuration to four decimal places and
        // lies between 0.55 and 0.6.
        Assert.Equal(timer.CountDown / timer.TimerDuration, Get<Image>("TimerBar").fillAmount, 4);
        Assert.InRange(Get<Image>("TimerBar").fillAmount, 0.55f, 0.6f);
        Wait(6);
        // By 10 s the time has run out and both mode components are gone from Game; 2.2 s later
        // the overlay animator has had exactly one trigger.
        Assert.Null(Find("Game").GetComponent<TimeBehaviour>());
        Assert.Null(Find("Game").GetComponent<WordyMode>());
        Wait(2.2f);
        Assert.Single(Get<Animator>("Overlay").triggers);
    }

    [Fact]
    public void SaveFileIsMadeOnFirstStartAndKeepsRecordsCurrencyAndTheLifetimeTotal()
    {
        StoreData first = Save();
        // A fresh save owns exactly one shop item, item 0.
        Assert.Single(first.ShopItem, true);
        Assert.True(first.ShopItem[0]);
        first.CheckScore(1, 60);
        // A record of 60 adds 60 currency, which is not enough for SCORE100; the lower score of 45
        // keeps the record at 60 but still adds to currency, giving 105 and the achievement.
        Assert.False(Save().AchList[AchievementList.SCORE100]);
        first.CheckScore(1, 45);
        StoreData second = Save();
        Assert.Equal((60, 105), (second.gameScores[1], second.Currency));
        Assert.Equal(60, second.RetrieveScore(1));
        Assert.True(second.AchList[AchievementList.SCORE100]);
        // The save is kept as CopyClock.dat in the persistent data path.
        Assert.True(File.Exists(Application.persistentDataPath + "/CopyClock.dat"));
    }
}
