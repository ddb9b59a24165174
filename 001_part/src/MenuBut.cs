/*
 * Turns a sprite into a tappable menu or game button that swaps its sprite between pressed and
 * released looks. Each frame it waits until the ManData found under the "data" tag exists. It then
 * raycasts from the "Main Camera" on mouse press and release. A release counts only when both the
 * press and the release hit this same object. It then picks an action by the first key word found
 * in the object's name: setting game mode or puck count on ManData, saving difficulty, loading a
 * scene, pausing, or handling rating, sharing and exit.
 */
using System;
using UnityEngine;

public class MenuBut : MonoBehaviour
{
    private ManData MD = null;

    //Название атласного спрайта для кнопки нажатия, указывается в инспекторе.
    public string downName = string.Empty;
    //Название атласного спрайта для кнопки отжатия, указывается в инспекторе.
    public string upName = string.Empty;
    //Название нажатого игрового объекта при первом касании экрана.
    public string clickname = string.Empty;
    //Переменная, в которую будет помещен результат луча.
    private RaycastHit hitt = new RaycastHit();

    private void Start()
    {

    }

    void Update()
    {
        // The tag lookup repeats every frame until the ManData exists, and all input is ignored
        // until then.
        if (MD == null)
        {
            GameObject Dater = GameObject.FindGameObjectWithTag("data");
            if (Dater != null) MD = (ManData)Dater.GetComponent(typeof(ManData));
        }
        if (MD == null) return;
        // Every button with this script runs its own raycast, so a single press changes every
        // button's state; only the button actually hit shows its pressed sprite and keeps a name.
        if (Input.GetMouseButtonDown(0))
        {
            Camera cam = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
            if (cam != null)
            {
                Ray screenray = cam.ScreenPointToRay(Input.mousePosition);
                // The mask 256 limits the ray to colliders on layer 8, and the result goes into
                // hitt for the checks below.
                Physics.Raycast(screenray, out hitt, Mathf.Infinity, 256);

                if (null != hitt.transform && hitt.transform.gameObject == gameObject)
                {
                    clickname = hitt.transform.gameObject.name;
                    exSprite Self = (exSprite)GetComponent(typeof(exSprite));
                    if (downName.Length > 0)
                    {
                        int index = Self.atlas.GetIndexByName(downName);
                        if (index != Self.index) Self.SetSprite(Self.atlas, index, false);
                    }
                }
                else
                {
                    // Clearing the name on a press that misses this button keeps a later release
                    // over it from firing the action.
                    clickname = string.Empty;
                    exSprite Self = (exSprite)GetComponent(typeof(exSprite));
                    if (upName.Length > 0)
                    {
                        int index = Self.atlas.GetIndexByName(upName);
                        if (index != Self.index) Self.SetSprite(Self.atlas, index, false);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // The release is raycast again rather than reusing the press hit, so the pointer may
            // move between press and release.
            Camera cam = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
            if (cam != null)
            {
                Ray screenray = cam.ScreenPointToRay(Input.mousePosition);
                Physics.Raycast(screenray, out hitt, Mathf.Infinity, 256);

                // The up sprite is restored whether or not the release lands on this button.
                if (null != hitt.transform && hitt.transform.gameObject == gameObject)
                {
                    exSprite Self = (exSprite)GetComponent(typeof(exSprite));
                    if (upName.Length > 0)
                    {
                        int index = Self.atlas.GetIndexByName(upName);
                        if (index != Self.index) Self.SetSprite(Self.atlas, index, false);
                    }

                    // This drops drags: pressing on another button (clickname empty here) and
                    // releasing on this one only resets the sprite.
                    if (clickname != hitt.transform.gameObject.name)
                        return;

                    // The claim-list item plays its click sound only inside the position check
                    // further down.
                    if (!hitt.transform.gameObject.name.Equals("ItemClamBut"))
                        MD.PlaySource("buttons", false, 1);

                    // Branches test name substrings in this order and the first match wins, so a
                    // name holding two key words acts on the earlier one.
                    if (hitt.transform.gameObject.name.IndexOf("ClassicGame") >= 0)
                    {
                        // ClassicGame and TimeGame go straight to the "puck" scene with mode 1 or
                        // 2, while ShootGame sets mode 3 and goes through level select.
                        MD.GameMode = 1;
                        Application.LoadLevel("puck");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("TimeGame") >= 0)
                    {
                        MD.GameMode = 2;
                        Application.LoadLevel("puck");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("OnePuck") >= 0)
                    {
                        MD.Goalcount = 1;
                        Application.LoadLevel("LevSel");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("TwoPuck") >= 0)
                    {
                        MD.Goalcount = 2;
                        Application.LoadLevel("LevSel");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShootGame") >= 0)
                    {
                        MD.GameMode = 3;
                        Application.LoadLevel("LevSel");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("EasyGame") >= 0)
                    {
                        // The saved difficulty picks the scene suffix: easy is 1, medium 2, hard
                        // 3, and mode 3 selects the "sceneshoot" versions, so hard in mode 3 loads
                        // "sceneshoot3".
                        PlayerPrefs.SetString("difficult", "easy");
                        if (MD.GameMode == 3)
                            Application.LoadLevel("sceneshoot1");
                        else Application.LoadLevel("Scene1");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("HardGame") >= 0)
                    {
                        PlayerPrefs.SetString("difficult", "hard");
                        if (MD.GameMode == 3)
                            Application.LoadLevel("sceneshoot3");
                        else Application.LoadLevel("Scene3");

                    }
                    else if (hitt.transform.gameObject.name.IndexOf("MedGame") >= 0)
                    {
                        PlayerPrefs.SetString("difficult", "medium");
                        if (MD.GameMode == 3)
                            Application.LoadLevel("sceneshoot2");
                        else Application.LoadLevel("Scene2");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("PauseBut") >= 0)
                    {
                        CreateGame CG = (CreateGame)GameObject.Find("Main Camera").
                            GetComponent(typeof(CreateGame));
                        // Pausing works only while CreateGame reports state 0; in other states the
                        // button plays its sound and does nothing else.
                        if (CG.GameState == 0)
                        {
                            CG.PauseGame();
                            GuiScript GS = (GuiScript)GameObject.Find("GUI").GetComponent(typeof(GuiScript));
                            GS.ToPause();
                        }
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShootReplayBut") >= 0)
                    {
                        // When AddRate returns false, the shoot scene for the saved difficulty
                        // reloads. If the stored value is none of the three strings, no scene
                        // loads. When it returns true, the rating panel is shown instead.
                        bool check = MD.AddRate();
                        if (!check)
                        {
                            string difstring = PlayerPrefs.GetString("difficult", string.Empty);
                            if (difstring == "easy")
                                Application.LoadLevel("sceneshoot1");
                            else if (difstring == "medium")
                                Application.LoadLevel("sceneshoot2");
                            else if (difstring == "hard")
                                Application.LoadLevel("sceneshoot3");
                        }
                        else
                        {
                            ShootCreate SC = (ShootCreate)GameObject.Find("Main Camera").
                                GetComponent(typeof(ShootCreate));
                            SC.DisplayRate();
                        }
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShootMenuBut") >= 0)
                    {
                        // Same rule as the replay button, except the false case returns to the
                        // "StartG" scene.
                        bool check = MD.AddRate();
                        if (!check)
                            Application.LoadLevel("StartG");
                        else
                        {
                            ShootCreate SC = (ShootCreate)GameObject.Find("Main Camera").
                                GetComponent(typeof(ShootCreate));
                            SC.DisplayRate();
                        }
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShootNoBut") >= 0)
                    {
                        ShootCreate SC = (ShootCreate)GameObject.Find("Main Camera").
                        GetComponent(typeof(ShootCreate));
                        // Both answers close the rating panel; only the yes branch goes on to save
                        // a rating and call the ad component.
                        SC.OverRate();
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShootYesBut") >= 0)
                    {
                        ShootCreate SC = (ShootCreate)GameObject.Find("Main Camera").
                        GetComponent(typeof(ShootCreate));
                        SC.OverRate();
                        gamead GA = (gamead)GameObject.Find("Main Camera").
                        GetComponent(typeof(gamead));
                        // The rating flag is stored through ManData before CallRate is given 1000.
                        MD.saverate(1);
                        GA.CallRate(1000);
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("MoreGame") >= 0)
                    {
                        PlayMy Play = (PlayMy)MD.gameObject.GetComponent(typeof(PlayMy));
                        Play.MoreGame();
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ShareGame") >= 0)
                    {
                        PlayMy Play = (PlayMy)MD.gameObject.GetComponent(typeof(PlayMy));
                        Play.ShareGame();
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ExitGame") >= 0)
                    {
                        PlayMy Play = (PlayMy)MD.gameObject.GetComponent(typeof(PlayMy));
                        Play.ExitApp();
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ClamGame") >= 0)
                    {
                        // Claim buttons are children of an AchivSet object, whose index ManData
                        // turns into the scene name to load.
                        GameObject go = hitt.transform.parent.gameObject;
                        AchivSet Set = (AchivSet)go.GetComponent(typeof(AchivSet));
                        int SceneIndex = Set.GetIndex();
                        string SceneName = MD.GetSceneNameByIndex(SceneIndex);
                        Application.LoadLevel(SceneName);
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("NextAchBut") >= 0)
                    {
                        GameObject go = hitt.transform.parent.gameObject;
                        AchivSet Set = (AchivSet)go.GetComponent(typeof(AchivSet));
                        int SceneIndex = Set.GetIndex();
                        string SceneName = MD.GetSceneNameByIndex(SceneIndex);
                        Application.LoadLevel(SceneName);
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("AcheivGame") >= 0)
                    {
                        Application.LoadLevel("Achiev");
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("ItemClamBut") >= 0)
                    {
                        GameObject CS = GameObject.Find("ClamStart");
                        GameObject CE = GameObject.Find("ClamEnd");
                        // List items count only while their y lies strictly between the ClamStart
                        // and ClamEnd markers, so items scrolled outside that band ignore taps and
                        // play no sound.
                        if (hitt.transform.position.y > CS.transform.position.y)
                        {
                            if (hitt.transform.position.y < CE.transform.position.y)
                            {
                                MD.PlaySource("buttons", false, 1);
                                GameObject go = hitt.transform.parent.gameObject;
                                AchivSet Set = (AchivSet)go.GetComponent(typeof(AchivSet));
                                int SceneIndex = Set.GetIndex();
                                string SceneName = MD.GetSceneNameByIndex(SceneIndex);
                                Application.LoadLevel(SceneName);
                            }
                        }
                    }
                    else if (hitt.transform.gameObject.name.IndexOf("AchvBackBut") >= 0)
                    {
                        Application.LoadLevel("StartG");
                    }
                }
                else
                {
                    // A release off this button only restores the up sprite.
                    exSprite Self = (exSprite)GetComponent(typeof(exSprite));
                    if (upName.Length > 0)
                    {
                        int index = Self.atlas.GetIndexByName(upName);
                        if (index != Self.index) Self.SetSprite(Self.atlas, index, false);
                    }
                }
            }
        }
    }
}
