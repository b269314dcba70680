/*
 * Runs the in-game UI. Start sets control widgets and icons from UserData and launches an intro.
 * Buttons handles every button through UIButton.current, branching on the clicked object's name.
 * The intro, GameStart, plays three PoliceCar clips while the camera follows first the AI car and
 * then the police car. CheckForInput runs alongside so a tap jumps to the intro's end state. Both
 * coroutines are started by name, which StopCoroutine(string) requires.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIButtons : MonoBehaviour {

    [Serializable]
    public class UIElemtnts
    {
        public GameObject PauseWindow ;
        public GameObject GameUi      ;
        public GameObject Arrows      ;
        public GameObject ArrowControl;
        public GameObject TiltControl ;
        public GameObject UiRoot      ;
        public GameObject SkipLabel   ;

        /// <summary>
        /// Arrow widgets show only with Arrows control, the tilt widget only with Tilt.
        /// </summary>
        public void Init()
        {
            Arrows.SetActive(UserData.Control == ControlType.Arrows);
            ArrowControl.SetActive(UserData.Control == ControlType.Arrows);
            TiltControl.SetActive(UserData.Control == ControlType.Tilt);
        }
    }

    public UIElemtnts UiElemtnts;
    public ButtonIcos Music;
    public ButtonIcos Sounds;
    public ButtonIcos Control;

    // Use this for initialization
    void Start () {

        UiElemtnts.Init();

        Music.ChangeSprite(UserData.Music == 1);
        Sounds.ChangeSprite(UserData.Sound == 1);
        Control.ChangeSprite(UserData.Control == ControlType.Tilt);


        StartCoroutine("GameStart");
	}
	
    public void Buttons()
    {
        // Case labels must equal the button GameObject names exactly, including the space in "Next
        // Level".
        switch (UIButton.current.name)
        {
            case "PlayAgain":
                // Win, lose and pause screens set timeScale to 0, so actions that leave them
                // restore it to 1.
                Time.timeScale               = 1;
                GameTools.GamePaused         = false;
                LoadingScript.LevelName      = "Game";
                Singleton<LoadingScript>.Instance.gameObject.SetActive(true);
                UiElemtnts.UiRoot.SetActive(false);
                break;
            case "Exit":
                Time.timeScale               = 1;
                Application.Quit();
                break;
            case "Next Level":
                Time.timeScale               = 1;
                GameTools.GamePaused         = false;
                // Below level 20 this advances to the next level; at 20 it falls through to "Menu"
                // and returns to the Garage scene.
                if (Singleton<GameManager>.Instance.LevelIndex < 20)
                {
                    Singleton<GameManager>.Instance.LevelIndex++;

                    UserData.CheckFOrUnlockedCar(UserData.UnlockedLevel);

                    LoadingScript.LevelName      = "Game";
                    Singleton<LoadingScript>.Instance.gameObject.SetActive(true);
                    UiElemtnts.UiRoot.SetActive(false);
                }
                else
                    goto case "Menu";
                break;
            case "Menu":
                Time.timeScale               = 1;
                GameTools.GamePaused         = false;
                LoadingScript.LevelName      = "Garage";
                // Writes pending PlayerPrefs changes to disk before the scene changes.
                PlayerPrefs.Save();
                Singleton<LoadingScript>.Instance.gameObject.SetActive(true);
                UiElemtnts.UiRoot.SetActive(false);
                break;
            case "Pause":
                UiElemtnts.PauseWindow.SetActive(true);
                UiElemtnts.GameUi.SetActive(false);
                GameTools.GamePaused         = true;
                Time.timeScale               = 0;
                break;
            case "Resume":
                UiElemtnts.PauseWindow.SetActive(false);
                UiElemtnts.GameUi.SetActive(true);
                GameTools.GamePaused         = false;
                Time.timeScale               = 1;
                PlayerPrefs.Save();
                break;
            case "Music":
                // Toggles between 1 and 0; the same value becomes the siren volume, so music is
                // either full or silent.
                UserData.Music = UserData.Music == 1 ? 0 : 1;
                Music.ChangeSprite(UserData.Music == 1);

                GoogleAnalytics.Instance.LogEvent("Music", UserData.Music == 1 ? "On" : "OFF");

                PoliceCar.Instance.audio.volume = UserData.Music;
                break;
            case "Sound":
                UserData.Sound = UserData.Sound == 1 ? 0 : 1;
                Sounds.ChangeSprite(UserData.Sound == 1);

                GoogleAnalytics.Instance.LogEvent("Sounds", UserData.Sound == 1 ? "On" : "OFF");

                break;
            case "Control":
                // Toggles the control type and shows the matching widgets, as Init does.
                UserData.Control = UserData.Control == ControlType.Arrows ? ControlType.Tilt : ControlType.Arrows;
                Control.ChangeSprite(UserData.Control == ControlType.Tilt);

                GoogleAnalytics.Instance.LogEvent("Control", UserData.Control == ControlType.Arrows ? "Arrows" : "Tilt");

                UiElemtnts.Arrows.SetActive(UserData.Control == ControlType.Arrows);
                UiElemtnts.ArrowControl.SetActive(UserData.Control == ControlType.Arrows);
                UiElemtnts.TiltControl.SetActive(UserData.Control == ControlType.Tilt);

                break;
            case "Rate":
                // Opens a store page whose address is built from GameManager's BundleId.
                Application.OpenURL("https://play.google.com/store/apps/details?id="+ Singleton<GameManager>.Instance.BundleId);
                break;
            case "Reset":
                PoliceCar.Instance.ResetPos();
                break;
        }
    }

    IEnumerator GameStart()
    {
        // Started first so that a tap during any part of the intro is caught.
        StartCoroutine("CheckForInput");
        UiElemtnts.GameUi.SetActive(false);
        SmoothLookAt.Instance.gameObject.SetActive(false);
        // Paused during the intro, so the Reset button's ResetPos call does nothing.
        GameTools.GamePaused         = true;
        PoliceCar.Instance.audio.Stop();
        PoliceCar.Instance.audio.clip = PoliceCar.Instance.GameAudio.Glass;
        PoliceCar.Instance.audio.Play();

        // WaitForSeconds uses scaled time, so each wait lasts the clip's length at normal speed.
        yield return new WaitForSeconds(PoliceCar.Instance.GameAudio.Glass.length);

        PoliceCar.Instance.audio.Stop();
        PoliceCar.Instance.audio.clip = PoliceCar.Instance.GameAudio.Burglar;
        PoliceCar.Instance.audio.Play();

        // The camera shows the AI car while the Burglar clip plays, then returns to the police
        // car.
        SmoothFollow.Instance.target = AICarScript.Instance.transform;

        yield return new WaitForSeconds(PoliceCar.Instance.GameAudio.Burglar.length);

        SmoothFollow.Instance.target = PoliceCar.Instance.transform;

        PoliceCar.Instance.audio.Stop();
        PoliceCar.Instance.audio.clip = PoliceCar.Instance.GameAudio.Sirens;
        PoliceCar.Instance.audio.loop = true;
        PoliceCar.Instance.audio.Play();

        GameTools.GamePaused         = false;
        SmoothLookAt.Instance.gameObject.SetActive(true);
        UiElemtnts.GameUi.SetActive(true);
        // The intro is over, so a later tap no longer skips it.
        StopCoroutine("CheckForInput");

    }

    IEnumerator CheckForInput()
    {
        while (true)
        {
            // A tap destroys SkipLabel, stops GameStart and applies GameStart's end state
            // directly. This block must be kept in step with the end of GameStart.
            if (Input.GetMouseButtonDown(0))
            {
                Destroy(UiElemtnts.SkipLabel);
                StopCoroutine("GameStart");

                SmoothFollow.Instance.target = PoliceCar.Instance.transform;

                PoliceCar.Instance.audio.Stop();
                PoliceCar.Instance.audio.clip = PoliceCar.Instance.GameAudio.Sirens;
                PoliceCar.Instance.audio.loop = true;
                PoliceCar.Instance.audio.Play();

                GameTools.GamePaused = false;
                SmoothLookAt.Instance.gameObject.SetActive(true);
                UiElemtnts.GameUi.SetActive(true);
                yield break;
            }
            
            // Polls once per frame until the first tap.
            yield return null;
        }
    }
}
