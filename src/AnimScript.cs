/*
 * Slides an element from its remembered start position past a target offset and back, after an
 * optional delay. It starts on Start or on OnEnable depending on Execution. When ScaleBefore is
 * set, Delta is multiplied once by GameManager's ButtonScaleValue. All timing uses unscaled time,
 * so the motion still runs while Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;

public class AnimScript : MonoBehaviour {

    public Vector3                  Direction;
    public float                    Speed;
    public Vector3                  Delta;
    public float                    AnimDelta;
    public Scaler.Execution         Execution = Scaler.Execution.OnEnable;

    public bool                     ScaleBefore = true;
    public float                    WaitingSeconds = 0;

    bool _scaled = false;


    Vector3 _startPosition = Vector3.zero;
    bool _startPositionKept = false;
    void Start () 
    {
        if (Execution == Scaler.Execution.OnStart)
        {

            // The start position is stored only the first time and restored on each run, so
            // repeated runs do not drift.
            if (!_startPositionKept)
            {
                _startPosition = transform.localPosition;
                _startPositionKept = true;
            }
            transform.localPosition = _startPosition;
            if (ScaleBefore)
            {

                // A value under 0.001 is treated as not yet set, so GameManager.GetScale is called
                // before it is used.
                if (Singleton<GameManager>.Instance.ButtonScaleValue < 0.001f)
                    Singleton<GameManager>.Instance.GetScale();

                // _scaled makes the multiply happen once, so re-enabling does not compound Delta.
                if (!_scaled)
                {
                    Delta               *= Singleton<GameManager>.Instance.ButtonScaleValue;
                    _scaled             = true;
                }

            }
            StartCoroutine(Anim());
        }
    }

    void OnEnable()
    {
        if (Execution == Scaler.Execution.OnEnable)
        {

            if (!_startPositionKept)
            {
                _startPosition = transform.localPosition;
                _startPositionKept = true;
            }
            transform.localPosition = _startPosition;
            if (ScaleBefore)
            {
                if (Singleton<GameManager>.Instance.ButtonScaleValue < 0.001f)
                    Singleton<GameManager>.Instance.GetScale();

                if (!_scaled)
                {
                    Delta               *= Singleton<GameManager>.Instance.ButtonScaleValue;
                    _scaled             = true;
                }
            }
            StartCoroutine(Anim());
        }
    }

    IEnumerator Anim()
    {
        float timer = Time.unscaledTime;
        while (Time.unscaledTime - timer < WaitingSeconds)
        {
            yield return null;
        }
        // Target is Direction × Delta per component plus an overshoot of Delta × AnimDelta. E.g.
        // Direction (1,0,0), Delta (100,20,0) and AnimDelta 0.1 give (110,2,0) from the current
        // position.
        Vector3 toVector = (transform.localPosition + Vector3.Scale(Direction, Delta));
        toVector += Delta * AnimDelta;

        float tParam =  Speed * Time.unscaledDeltaTime;

        // The Lerp factor grows every frame, so the approach speeds up; the loop ends within 0.1
        // units of the target.
        while (Vector3.Distance(transform.localPosition, toVector) > 0.1f)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, toVector, tParam);
            tParam += Time.unscaledDeltaTime * Speed;
            yield return null;
        }
        // Second phase removes the overshoot with a factor growing three times faster, stops once
        // the factor passes 1, then snaps exactly to the target.
        tParam =  Speed * Time.unscaledDeltaTime * 3;
        toVector -= Delta * AnimDelta;
        

        Debug.Log(name + "  " + toVector);
        while (tParam <= 1)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, toVector, tParam);
            tParam += Time.unscaledDeltaTime * Speed * 3;
            yield return null;
        }
        transform.localPosition     = toVector;

    }
}
