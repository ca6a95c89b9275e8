/*
 * Drains CountDown by frame time and shows what is left as the Timer image's fill fraction. At
 * zero it starts the scene transition, sends Lose to the object's other components and destroys
 * itself, so this happens once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeBehaviour : MonoBehaviour
{

    public Image Timer;
    public ChangeScene Transition;
    [Header("User Configure")]
    public string SceneName;
    public float TimeToChange;


    public float TimerDuration { get; set; }
    public float CountDown { get; set; }


    void Update()
    {
        CountDown -= UnityEngine.Time.deltaTime;
        Timer.fillAmount = CountDown / TimerDuration;
        if(CountDown <= 0) {
            Transition.TransitScene(SceneName, TimeToChange);
            SendMessage("Lose");
            Destroy(this);
        }
    }
    public void DeductTime(float penalty)
    {
        CountDown -= penalty;
    }

    public void RestartTime()
    {
        CountDown = TimerDuration;
    }

    public void PauseGame()
    {
        // Turning the component off stops Update, which freezes the countdown until the next call
        // turns it back on.
        enabled = !enabled;
    }

    
}
