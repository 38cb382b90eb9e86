/*
 * Counts down from InitSecond by one on each tick of EnoughOneSecond, shows the value in txtValue,
 * and switches to Stop at zero or below. The Stop state runs ResetCountdownTimer on every frame,
 * which zeroes InitSecond, so InitSecond must be set again before calling StartTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public int InitSecond;
    private int CurrentValue;

    public Text txtValue;
    private float timerCount;

    private float timeMax = 1.0f;

    public enum TimerState
    {
        Run,
        Pause,
        Stop
    }

    public TimerState currentState = TimerState.Run;

    public void ResetCountdownTimer()
    {
        this.InitSecond = this.CurrentValue = 0;
        txtValue.text = "0";
        currentState = TimerState.Stop;
    }

    public void StartTimer()
    {
        this.CurrentValue = this.InitSecond;
        txtValue.text = "0";
        currentState = TimerState.Run;
    }

    void Start()
    {
        StartTimer();
    }

    void Update()
    {
        switch (currentState)
        {
            case TimerState.Run:
                RunTimer();
                break;
            case TimerState.Stop:
                StopTimer();
                break;
            case TimerState.Pause:
                break;
            default:
                break;
        }
    }

    public void RunTimer()
    {
        if (EnoughOneSecond())
        {
            this.CurrentValue -= 1;
        }
        txtValue.text = this.CurrentValue.ToString();
        // A zero InitSecond stops on the first frame.
        if (this.CurrentValue <= 0)
        {
            currentState = TimerState.Stop;
        }
    }

    public bool EnoughOneSecond()
    {
        // Any time beyond one second is discarded: with 0.3 s frames the total reaches 1.2 and
        // resets to 0, so ticks come every 1.2 s.
        timerCount += Time.deltaTime;
        if (timerCount > timeMax)
        {
            timerCount = 0;
            return true;
        }
        return false;
    }

    public void StopTimer()
    {
        ResetCountdownTimer();
    }
}
