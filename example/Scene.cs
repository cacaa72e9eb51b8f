// Stands in for Unity's part: builds the scene that the pages look up. Each shootable object has a
// position (screen units) and a 160 x 60 box collider centred on it.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds every object of the game's scene in code. Shootable objects sit at fixed screen
    /// positions, so the shots in the tests hit them by those numbers. Objects made without a
    /// position sit at the origin and have no collider.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Builds every object, all active, as the scene is when Unity loads it; returns the main
        /// script, not yet started.
        /// </summary>
        public static GameMainScript Load()
        {
            Make("Main Camera", null).AddComponent<Camera>();

            // The rule panel holds three buttons in a row at y 200. With 160-wide boxes, they span
            // x 320 to 480, 720 to 880 and 1120 to 1280, so no shot hits two of them.
            Transform transRule = Make("RulePanel", null).transform;
            Label(Make("Start", transRule, 400, 200, true), "Start");
            Label(Make("Home", transRule, 800, 200, true), "Home");
            Label(Make("SettingButton", transRule, 1200, 200, true), "Setting");

            Transform transSetting = Make("GameSettingPanel", null).transform;
            // GameUISettingPage.StartA looks up both titles by the path Title/Game Title Text and
            // Title/Level Title Text. Only the game title can be shot, at (300, 900).
            Transform transTitle = Make("Title", transSetting).transform;
            Label(Make("Game Title Text", transTitle, 300, 900, true), "Game");
            Label(Make("Level Title Text", transTitle), "Level");
            // There is one row per setting, 100 units apart from y 800 down. Row 0 sits at 800 and
            // row 5, Hide Shoot Point, at 300.
            string[] astrRows = { "Player Shoot", "Shoot Time", "Play Time", "Max Round", "Hit Effect", "Hide Shoot Point" };
            for (int i = 0; i < astrRows.Length; i++)
            {
                Transform transRow = Make(astrRows[i], transSetting).transform;
                Transform transValue = Make("Value", transRow).transform;
                float fY = 800 - 100 * i;
                // The first four rows hold numbers: an input field, with an up arrow at x 900 and
                // a down arrow at x 700. The last two rows get a toggle at x 800.
                if (i < 4)
                {
                    // The field has no collider. PrintChildren prints it under its row's name,
                    // because the field's parent is Value and Value's parent is the row, giving
                    // for example "Player Shoot = ".
                    Make("InputField", transValue).AddComponent<InputField>();
                    Make("Up Image", transValue, 900, fY, true).AddComponent<Image>();
                    Make("Down Image", transValue, 700, fY, true).AddComponent<Image>();
                }
                else
                {
                    Make("Toggle", transValue, 800, fY, true).AddComponent<Toggle>();
                }
                Label(Make("Text", Make("Label", transRow).transform), astrRows[i]);
            }
            // The object is named Start but labelled Save. GameUISettingPage finds it by the name
            // Start and recolours its Text to mark it.
            Label(Make("Start", transSetting, 800, 150, true), "Save");

            Make("LevelSettingPanel", null);

            // NotifyPanel has three notices. Only NotifySave has two children, Text and Icon,
            // which NotifyPageTests turns on and off.
            Transform transNotify = Make("NotifyPanel", null).transform;
            Label(Make("Text", Make("NotifyConnect", transNotify).transform), "Connecting");
            Transform transSave = Make("NotifySave", transNotify).transform;
            Label(Make("Text", transSave), "Saved");
            Label(Make("Icon", transSave), "OK");
            Label(Make("Text", Make("NotifyExit", transNotify).transform), "Exit?");

            Transform transPlayer = Make("PlayerUI", Make("GameUIPanel", null).transform).transform;
            // GameUIShootPage finds ShootPanel by name and hides this MenuButton through it.
            Make("MenuButton", Make("ShootPanel", transPlayer).transform).AddComponent<Image>();
            Transform transResult = Make("GameResult", Make("ResultPanel", transPlayer).transform).transform;
            Transform transPage = Make("ResultPage", transResult).transform;
            Make("ResultWinnerImg", transPage).AddComponent<Image>();
            GameObject goEffect = Make("ResultEffect", transPage);
            goEffect.AddComponent<Image>();
            goEffect.AddComponent<Animator>();
            Label(Make("PlayTime", transPage), "");
            Make("ResultScreenShoot", transPage).AddComponent<Image>();
            Transform transSub = Make("ResultScreenShootSub", transPage).transform;
            // Makes Sub0 to Sub3, the four small screenshot images. ResultPageTests expects the
            // second and third screenshots in Sub0 and Sub1.
            for (int i = 0; i < 4; i++)
            {
                Make("Sub" + i, transSub).AddComponent<Image>();
            }
            Transform transThreeBtn = Make("ThreeBtn", transResult).transform;
            string[] astrButtons = { "Back", "Agree", "Home" };
            for (int i = 0; i < astrButtons.Length; i++)
            {
                // The buttons are Back at x 500, Agree at 900 and Home at 1300, all at y 100. Each
                // has an empty Select child, whose active state is the selection mark that the
                // tests read.
                Make("Select", Make(astrButtons[i], transThreeBtn, 500 + 400 * i, 100, true).transform);
            }

            // GameMain is made last and returned unstarted, so Program.Start can call Start once
            // every panel exists.
            return Make("GameMain", null).AddComponent<GameMainScript>();
        }

        /// <summary>
        /// Sets the position after parenting, as a plain point. Only a shootable object gets a 160
        /// by 60 box. For example, Back at (500, 100) covers x 420 to 580 and y 70 to 130.
        /// </summary>
        private static GameObject Make(string strName, Transform transParent, float x = 0, float y = 0, bool bShootable = false)
        {
            GameObject go = new GameObject(strName);
            if (transParent != null)
            {
                go.transform.SetParent(transParent);
            }
            go.transform.position = new Vector3(x, y, 0);
            if (bShootable)
            {
                go.AddComponent<BoxCollider2D>().size = new Vector2(160, 60);
            }
            return go;
        }

        private static void Label(GameObject go, string strText)
        {
            // Text starts white, so PrintChildren marks no label with "*" until a page recolours
            // it.
            go.AddComponent<Text>().text = strText;
        }
    }
}
