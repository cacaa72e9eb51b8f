// Stands in for Unity: loads the scene, starts GameMainScript, then plays the keypad and the gun from
// standard input, one line at a time: a keypad code (U, D, L, R, S, M, SM, LM) or a shot "x y".
// After each line it runs Update and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        private static readonly string[] s_astrPanels = { "RulePanel", "GameSettingPanel", "LevelSettingPanel", "NotifyPanel", "ShootPanel", "GameResult" };

        public static void Main()
        {
            GameMainScript game = Start();
            PrintScreen();
            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                if (strLine.Trim() == "")
                {
                    continue;
                }
                Console.WriteLine("> " + strLine.Trim());
                Play(game, strLine);
                PrintScreen();
            }
        }

        /// <summary>
        /// Loads the scene and starts GameMainScript as Unity would.
        /// </summary>
        public static GameMainScript Start()
        {
            GameMainScript game = Scene.Load();
            game.Start();
            game.Update();
            return game;
        }

        /// <summary>
        /// One line of input: a shot "x y" goes to UIOnClick, anything else is a keypad code; then
        /// one Update.
        /// </summary>
        public static void Play(GameMainScript game, string strLine)
        {
            string[] astrWords = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (astrWords.Length == 2)
            {
                game.UIOnClick(float.Parse(astrWords[0], CultureInfo.InvariantCulture), float.Parse(astrWords[1], CultureInfo.InvariantCulture));
            }
            else
            {
                game.OnKeypadBegan(astrWords[0]);
            }
            game.Update();
        }

        private static void PrintScreen()
        {
            foreach (string strPanel in s_astrPanels)
            {
                GameObject goPanel = GameObject.Find(strPanel);
                if (goPanel != null)
                {
                    Console.WriteLine("[" + strPanel + "]");
                    PrintChildren(goPanel.transform, "  ");
                }
            }
            Transform transMarks = GameObject.Find("InputDisplay").transform;
            for (int i = 0; i < transMarks.childCount; i++)
            {
                Console.WriteLine("shot mark at " + transMarks.GetChild(i).position.x + " " + transMarks.GetChild(i).position.y);
            }
            Console.WriteLine("Proc: rule " + Singleton<GameUIRulePage>.Instance.Proc() + ", setting " + Singleton<GameUISettingPage>.Instance.Proc() + ", result " + SingletonA<GameUIResultPage>.Instance.Proc());
        }

        /// <summary>
        /// Each shown text, and each field and toggle with its row; "*" marks a text drawn in another
        /// color than white (the green selection mark).
        /// </summary>
        private static void PrintChildren(Transform transParent, string strIndent)
        {
            for (int i = 0; i < transParent.childCount; i++)
            {
                GameObject goChild = transParent.GetChild(i).gameObject;
                if (!goChild.activeSelf)
                {
                    continue;
                }
                Text text = goChild.GetComponent<Text>();
                InputField inputField = goChild.GetComponent<InputField>();
                Toggle toggle = goChild.GetComponent<Toggle>();
                if (text != null)
                {
                    Console.WriteLine(strIndent + "'" + text.text + "'" + (text.color.Equals(Color.white) ? "" : " *"));
                }
                else if (inputField != null)
                {
                    Console.WriteLine(strIndent + transParent.parent.name + " = " + inputField.text);
                }
                else if (toggle != null)
                {
                    Console.WriteLine(strIndent + transParent.parent.name + " = " + (toggle.isOn ? "on" : "off"));
                }
                PrintChildren(goChild.transform, strIndent);
            }
        }
    }
}
