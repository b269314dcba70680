/*
 * Player's police car, which reads tilt or arrow input into HorizontalValue and steers and drives
 * the rear wheels through aCar. Each frame it measures its distance to the AI car: past 180 the
 * game is lost. Ramming the AI car faster than 3 drains WinSprite's fill, and a fill under 0.1
 * wins the level. Start reads AICarScript.Instance, which that script's Awake sets.
 */
using UnityEngine;

[System.Serializable]
public class AudioFiles
{
    public AudioClip Glass, Burglar, Sirens;
}
public class PoliceCar : iCar {

    public AudioFiles GameAudio;         
    public bool Go;

    public int DistanceFromThief;

    /// <summary>
    /// Rams needed to win: 2 for levels up to 5, otherwise 5.
    /// </summary>
    public float MaxHitCount;
    public float CurrentHitCount;

    Transform _thief                        = null;

    [HideInInspector]
    public float HorizontalValue             = 0f;
    [HideInInspector]
    public float VerticalValue               = 0;

    public float MaxHorizontalValue;

    [HideInInspector]
    public bool RightArrow                  = false;
    [HideInInspector]
    public bool LeftArrow                   = false;


    public static PoliceCar Instance;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        _thief                    = AICarScript.Instance.transform;
        rigidbody.centerOfMass    = aCar.CenterOfMass;

        MaxHitCount               = Singleton<GameManager>.Instance.LevelIndex <= 5 ? 2 : 5;

        audio.volume              = UserData.Music;

    }

    void Update () {

        if (UserData.Control == ControlType.Tilt)
            HorizontalValue    = Input.acceleration.x;
        else
        {
            // Arrows ramp HorizontalValue by 0.05 per frame up to plus or minus
            // MaxHorizontalValue, e.g. 20 frames to reach 1, and snap it to 0 when both are
            // released. Tilt uses accelerometer x directly; GetSteer clamps either.
            if (HorizontalValue < MaxHorizontalValue && RightArrow)
                HorizontalValue += 0.05f;
            else if (-MaxHorizontalValue < HorizontalValue && LeftArrow)
                HorizontalValue -= 0.05f;
            else if(!RightArrow && !LeftArrow)
                HorizontalValue = 0f;
        }

        GetSteer();
        Move();

        // Distance is truncated to an int. Over 100 shows yellow, over 160 red, over 180 ends the
        // game; otherwise cyan.
        DistanceFromThief = (int)Vector3.Distance(transform.position, _thief.position);
        if (DistanceFromThief > 100)
        {
            GameUiElements.Instance.DistanceFromThiefLabel.color   = Color.yellow;
            if (DistanceFromThief > 160)
            {
                GameUiElements.Instance.DistanceFromThiefLabel.color = Color.red;
            }


            if (DistanceFromThief > 180)
            {
                // Freezing time and disabling this component make the game-over steps run only
                // once.
                Time.timeScale                                  = 0;
                GameUiElements.Instance.GameOverWindow.SetActive(true);
                GameUiElements.Instance.GameUi.SetActive(false);
                GameTools.GamePaused = true;
                AdMob_Manager.Instance.showInterstitial(false);
                enabled                                         = false;
            }
        }
        else
            GameUiElements.Instance.DistanceFromThiefLabel.color = Color.cyan;
        GameUiElements.Instance.DistanceFromThiefLabel.text     = "Distance: " + DistanceFromThief;
    }
    public void ResetPos()
    {
        // Ignored while paused; otherwise keeps only yaw and lifts the car 1 unit.
        if (GameTools.GamePaused)
            return;

        transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
        transform.position += Vector3.up * 1f;
    }

    /// <summary>
    /// Method moves the car
    /// </summary>
    public override void Move()
    {
        // Until Go is set the car is left untouched; the first Move after that makes the rigidbody
        // non-kinematic.
        if(!Go)
            return;

        rigidbody.isKinematic           = false;
        aCar.CurrentSpeed                  = 6 * aCar.WheelRl.radius * aCar.WheelRl.rpm * 0.06f;
        aCar.CurrentSpeed                  = Mathf.Round(aCar.CurrentSpeed);
        // Drives only below TopSpeed with any throttle; releasing the throttle applies full brake
        // torque. A negative VerticalValue gives negative torque.
        if (aCar.CurrentSpeed < aCar.TopSpeed && System.Math.Abs(VerticalValue) > 0)
            Accelerate();
        else
            BreakACar(aCar.DeccelerationSpeed);
    }

    /// <summary>
    /// Method for breaking the car with different speed.
    /// </summary>

    /// <param name="breakSpeed">Break speed.</param>
    public void BreakACar(float breakSpeed)
    {
        aCar.WheelRl.brakeTorque = breakSpeed;
        aCar.WheelRr.brakeTorque = breakSpeed;

        aCar.WheelRl.motorTorque = 0;
        aCar.WheelRr.motorTorque = 0;
    }

    /// <summary>
    /// Method accelerates the car.
    /// </summary>
    public void Accelerate()
    {
        aCar.WheelRl.brakeTorque = 0;
        aCar.WheelRr.brakeTorque = 0;
        // Torque scales with throttle, e.g. MaxTorque 200 × 0.5 = 100.
        aCar.WheelRl.motorTorque = aCar.MaxTorque *VerticalValue;
        aCar.WheelRr.motorTorque = aCar.MaxTorque *VerticalValue;

    }

    /// <summary>
    /// Method turns the wheels of the car.
    /// </summary>
    public override void GetSteer()
    {
        // Steering limit is 15 while more than 100 below TopSpeed, otherwise 8. After the 1.5
        // factor, the wheels turn up to 22.5 or 12 degrees.
        if (aCar.CurrentSpeed < aCar.TopSpeed - 100)
            aCar.MaxSteer                  = 15;
        else
            aCar.MaxSteer                  = 8;
        float steer                        = Mathf.Clamp(aCar.MaxSteer * HorizontalValue, -aCar.MaxSteer, aCar.MaxSteer);
        aCar.WheelFl.steerAngle                = steer * 1.5f;
        aCar.WheelFr.steerAngle                = steer * 1.5f;
    }

    public void Stop()
    {
        aCar.WheelRl.brakeTorque = aCar.DeccelerationSpeed;
        aCar.WheelRr.brakeTorque = aCar.DeccelerationSpeed;
        aCar.WheelRl.motorTorque = 0;
        aCar.WheelRr.motorTorque = 0;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "AI")
        {
            // Only impacts above speed 3 count. The target fill is 1 - hits / MaxHitCount, e.g.
            // 0.4 after the third of 5 hits, or 0 after the second of 2.
            if (rigidbody.velocity.magnitude > 3)
            {
                CurrentHitCount++;
                StartCoroutine(FillSprite(1 - 1/MaxHitCount * CurrentHitCount));
            }
        }
    }

    System.Collections.IEnumerator FillSprite(float value)
    {
        // Eases the fill toward the target each frame by Lerp with factor deltaTime * 3, until it is
        // within 0.01 of it (Lerp only approaches it). The bar only falls, so a later ram's loop
        // ends an earlier one's.
        while (GameUiElements.Instance.WinSprite.fillAmount - value > 0.01f)
        {
            GameUiElements.Instance.WinSprite.fillAmount    = 
                Mathf.Lerp(GameUiElements.Instance.WinSprite.fillAmount, value, Time.deltaTime  * 3);
            yield return null;
        }


        // The fill stops within 0.01 of its target, so only a target near 0 (the last ram) falls
        // below 0.1 and completes the level.
        if (GameUiElements.Instance.WinSprite.fillAmount < 0.1f)
        {
            GoogleAnalytics.Instance.LogScreen("Level " + Singleton<GameManager>.Instance.LevelIndex + " Complete");


            Time.timeScale = 0;
            
            // Levels below 20 show the level-won window; from 20 on, the final win window is
            // shown.
            if (Singleton<GameManager>.Instance.LevelIndex < 20)
                GameUiElements.Instance.WonWindow.SetActive(true); 
            else
                GameUiElements.Instance.WonGameWindow.SetActive(true);
            GameUiElements.Instance.GameUi.SetActive(false);
            AdMob_Manager.Instance.showInterstitial(false);
            GameTools.GamePaused = true;
            // Unlocks only when this level is one past the highest unlocked, so replaying an older
            // level unlocks nothing.
            if (UserData.UnlockedLevel == Singleton<GameManager>.Instance.LevelIndex - 1)
            {
                UserData.UnlockedLevel++;
            }

            enabled = false;
        }
    }
}
