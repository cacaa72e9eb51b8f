/*
 * Runs the end-of-game result screen: it shows the winner icon and effect, the round screenshots,
 * and three buttons whose choice is reported through Proc. The private constructor caches
 * everything under GameUIPanel/PlayerUI/ResultPanel/GameResult, so that hierarchy must exist when
 * the singleton is first used. StartA resets the result code, shows the page and calls ResultShow,
 * which reads the winner and screenshots from GameDataUtil by row index and may send that data to
 * a server. The result code m_nRet also serves as a mode: 5 means ChangeButton has moved the
 * buttons onto the shoot panel, and clicks are then hit-tested with a raycast.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIResultPage : SingletonA<GameUIResultPage>
{
    private Text m_textPlayTime;
    private Image m_imageScreenShoot;
    /// <summary>
    /// The sub screenshot images, the children of ResultScreenShootSub in order.
    /// </summary>
    private Image[] m_aimageScreenShoots;
    private Transform m_tfScreenShootSub;

    private Image imgWinnerImage;
    private Image imageResultEffect;
    private Animator animResultEffect;

    /// <summary>
    /// Result code read by Proc: 0 nothing chosen, 1 Agree, 2 Home, 3 Back, 4 Back while in
    /// shoot-panel mode, and 5 buttons moved onto the shoot panel.
    /// </summary>
    private int m_nRet = 0;
    private bool m_bIsResultShow = false;

    private GameObject m_goResultObject;
    private GameObject m_goResultPage;
    private GameObject m_goThreeBtn;
    /// <summary>
    /// One highlight image per button; the click handlers treat slot 0 as Back, 1 as Agree and 2 as
    /// Home.
    /// </summary>
    private GameObject[] m_goSelectImages;
    private int nSelectIndex;

    private Transform m_transBackImage;
    /// <summary>
    /// Half a turn about Y, added to the Back image when the buttons move to the shoot panel.
    /// </summary>
    private Vector3 backVector;
    private Quaternion zeroQuaternion;

    private GameUIResultPage()
    {
        Transform transResult = GameObject.Find("GameUIPanel").transform.Find("PlayerUI").Find("ResultPanel");
        m_goResultObject = transResult.Find("GameResult").gameObject;

        m_goResultPage = m_goResultObject.transform.Find("ResultPage").gameObject;

        imgWinnerImage = m_goResultPage.transform.Find("ResultWinnerImg").GetComponent<Image>();
        imageResultEffect = m_goResultPage.transform.Find("ResultEffect").GetComponent<Image>();
        animResultEffect = m_goResultPage.transform.Find("ResultEffect").GetComponent<Animator>();


        m_textPlayTime = MHGameObjectManager.GetFirstChildToHaveString(m_goResultPage, "PlayTime").GetComponent<Text>();

        m_imageScreenShoot = m_goResultPage.transform.Find("ResultScreenShoot").GetComponent<Image>();

        m_tfScreenShootSub = m_goResultPage.transform.Find("ResultScreenShootSub");
        // Sized to the child count of ResultScreenShootSub; ShowImage addresses these images by
        // position.
        m_aimageScreenShoots = new Image[m_tfScreenShootSub.childCount];
        for (int i = 0; i < m_aimageScreenShoots.Length; i++)
        {
            m_aimageScreenShoots[i] = m_tfScreenShootSub.GetChild(i).GetComponent<Image>();
        }

        m_goThreeBtn = m_goResultObject.transform.Find("ThreeBtn").gameObject;

        // Builds m_goSelectImages only for a count of 3, which the handlers need for their fixed
        // slots 0 to 2.
        SetGameObjectSelectImage(3);

        m_transBackImage = m_goThreeBtn.transform.Find("Back");
        backVector = new Vector3(0, 180, 0);
        zeroQuaternion = new Quaternion(0, 0, 0, 0);
        m_transBackImage.localRotation = zeroQuaternion;
    }

    public void SetRet(int nRet)
    {
        m_nRet = nRet;
    }

    public bool GetIsResultShow()
    {
        return m_bIsResultShow;
    }

    public bool GetActive()
    {
        return m_goResultPage.activeSelf;
    }

    /// <summary>
    /// Showing the page starts the MHTime count and hiding through here stops it, so the count is
    /// tied to the page's visibility.
    /// </summary>
    public void SetActive(bool bActive)
    {
        if (bActive)
        {
            //타이머를 자동으로 설정 한 ////////////////////////////
            Singleton<MHTime>.Instance.CountSet(0, 0, 5, 0);
        }
        else
        {
            Singleton<MHTime>.Instance.StopCount();
        }
        m_goResultPage.SetActive(bActive);
        m_goResultObject.SetActive(bActive);
    }
    public void Close()
    {
        SingletonA<InputDisplay>.Instance.Clear();
        SetActive(false);
    }

    /// <summary>
    /// i is the row of GameDataUtil.m_listPushData used for the winner and the server send.
    /// </summary>
    public void StartA(int i = 0)
    {
        m_nRet = 0;
        SetActive(true);
        ResultShow(i);
    }

    /// <summary>
    /// Column 8 of row i, rounded, picks the sprites: 1 red win, 2 blue win, 3 draw; e.g. 2.0
    /// rounds to 2 and loads the blue icons. Any other value, or an exception from the lookup,
    /// leaves the earlier sprites in place. The fanfare plays before the lookup, so it sounds
    /// either way.
    /// </summary>
    public void WinerEffect(int i)
    {
        Debug.Log("RESSHOW");

        SingletonA<AudioPlayer>.Instance.Play("Game", "fanfare1");
        try
        {
            int judge = Mathf.RoundToInt(GameDataUtil.m_listPushData[i][8]);

            if (judge == 1)
            {
                imgWinnerImage.sprite = Resources.Load("Image/Game/RESULT_RED-WIN-ICON", typeof(Sprite)) as Sprite;
               imageResultEffect.sprite = Resources.Load("Image/Game/RESULT_RED-WIN-EFEECT", typeof(Sprite)) as Sprite;// 이펙트
               // Layer -1 with normalized time 0 restarts the scale-up clip from its start on
               // every result.
               animResultEffect.Play("CommonEffects_ScaleUp", -1, 0.0f);
            }
            if (judge == 2)
            {
                imgWinnerImage.sprite = Resources.Load("Image/Game/RESULT_BLUE-WIN-ICON", typeof(Sprite)) as Sprite;
                imageResultEffect.sprite = Resources.Load("Image/Game/RESULT_BLUE-WIN-EFEECT", typeof(Sprite)) as Sprite;// 이펙트
                animResultEffect.Play("CommonEffects_ScaleUp", -1, 0.0f);
            }
            if (judge == 3)
            {
                imgWinnerImage.sprite = Resources.Load("Image/Game/RESULT_DRAW-ICON", typeof(Sprite)) as Sprite;
                 imageResultEffect.sprite = Resources.Load("Image/Game/RESULT_DRAW-EFEECT", typeof(Sprite)) as Sprite;// 이펙트
                 animResultEffect.Play("CommonEffects_ScaleUp", -1, 0.0f);
            }
        }
        catch
        {
            //Game play Error
        }
    }

    /// <summary>
    /// Resets the highlight to slot 1 and the Back image rotation, then fills the winner effect and
    /// screenshots. The row is sent to HttpHandler only on Android or in the Windows editor, and
    /// only when ProcessCheck passes; column 6 of the row and the whole list go with it.
    /// </summary>
    public void ResultShow(int i)
    {
        nSelectIndex = 1;
        AllUnSelectImage();
        m_goSelectImages[nSelectIndex].SetActive(true);
        m_transBackImage.localRotation = zeroQuaternion;

        WinerEffect(i);

        ShowImage(i);


        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (MHFileManager.ProcessCheck(GameMainScript.strProcess) == true)
            {
                Singleton<HttpHandler>.Instance.SendDataServer(
                   "game14",
                   0,
                   (int)GameDataUtil.m_listPushData[i][6],
                   1,
                   GameDataUtil.m_listPushData);
            }
        }
    }

    /// <summary>
    /// Texture 0 becomes the main screenshot and textures 1 and 2 fill sub images 0 and 1, made
    /// fully opaque; sub images from index 3 on are hidden by setting alpha to 0. Sprites cover the
    /// whole texture with a centred pivot. If fewer than three textures exist, the exception is
    /// caught and the images not yet reached keep their previous state.
    /// </summary>
    private void ShowImage(int i)
    {
        try
        {
            Rect rect = new Rect(0, 0, GameDataUtil.m_ttTexture2Ds[0].width, GameDataUtil.m_ttTexture2Ds[0].height);

            m_imageScreenShoot.sprite = Sprite.Create(GameDataUtil.m_ttTexture2Ds[0], rect, new Vector2(0.5f, 0.5f));
            for (int j = 1; j < 3; j++)
            {
                Rect rect1 = new Rect(0, 0, GameDataUtil.m_ttTexture2Ds[j].width, GameDataUtil.m_ttTexture2Ds[j].height);
                m_aimageScreenShoots[j - 1].sprite = Sprite.Create(GameDataUtil.m_ttTexture2Ds[j], rect1, new Vector2(0.5f, 0.5f));
                m_aimageScreenShoots[j - 1].color = new Color(m_aimageScreenShoots[j - 1].color.r, m_aimageScreenShoots[j - 1].color.g, m_aimageScreenShoots[j - 1].color.b, 1);
            }

            for (int k = 3; k < m_tfScreenShootSub.childCount; k++)
            {
                m_aimageScreenShoots[k].color = new Color(m_aimageScreenShoots[k].color.r, m_aimageScreenShoots[k].color.g, m_aimageScreenShoots[k].color.b, 0);
            }
        }
        catch
        {
            //Game play Error
        }
    }

    /// <summary>
    /// Returns true only when a Back, Agree or Home button is hit, after moving the highlight to
    /// it; names are matched by substring. Outside shoot-panel mode the result object must be
    /// active; in that mode the check is skipped because the buttons sit on the shoot panel.
    /// </summary>
    public bool UIOnClick(float x, float y, bool show)
    {
        GameObject objClickObject = MHGameObjectManager.GetClickedObject2D(new Vector2(x, y), Camera.main);
        if(m_nRet == 5)
        {
            //슈팅패널에서 결과 패널 불러온 경우
        }
        else
        {
            if (!m_goResultObject.activeInHierarchy)
            {
                return false;
            }
            
        }
        if (m_nRet == 5)
        {
            // In shoot-panel mode every collider under the world point is examined in hit order,
            // and the first whose name contains one of the button names decides the result.
            RaycastHit2D[] hit2DAll = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(new Vector2(x, y)), Vector2.zero, 0);
            if (hit2DAll == null)
            {
                return false;
            }
            for (int i = 0; i < hit2DAll.Length; i++)
            {
                if (hit2DAll[i].collider.gameObject.name.Contains("Back"))
                {
                    SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
                    if (m_nRet == 0)
                    {
                        m_nRet = 3;
                    }
                    else if (m_nRet == 5)
                    {
                        // Back in this mode reports 4, so a caller can tell it apart from an
                        // ordinary Back, which reports 3.
                        m_nRet = 4;
                    }


                    AllUnSelectImage();
                    nSelectIndex = 0;
                    m_goSelectImages[nSelectIndex].SetActive(true);

                    return true;
                }
                else if (hit2DAll[i].collider.gameObject.name.Contains("Agree"))
                {
                    SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
                    m_nRet = 1;

                    AllUnSelectImage();
                    nSelectIndex = 1;
                    m_goSelectImages[nSelectIndex].SetActive(true);

                    return true;
                }
                else if (hit2DAll[i].collider.gameObject.name.Contains("Home"))
                {
                    SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
                    m_nRet = 2;

                    AllUnSelectImage();
                    nSelectIndex = 2;
                    m_goSelectImages[nSelectIndex].SetActive(true);

                    return true;
                }
            }
            return false;
        }
        //게임 결과창
        if (show)
        {
            // show only controls the click marker; the hit test runs either way.
            SingletonA<InputDisplay>.Instance.Display(x, y);
        }

		if (objClickObject == null) 
		{
			SingletonA<AudioPlayer>.Instance.Play ("MissA", "MissA1");
			return false;
		}

        // Back reports 3 only when nothing was chosen yet; if Agree or Home was already chosen,
        // m_nRet keeps that value and only the highlight moves.
        if (objClickObject.name.Contains("Back"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            if (m_nRet == 0)
            {
                m_nRet = 3;
            }
            else if (m_nRet == 5)
            {
                m_nRet = 4;
            }


            AllUnSelectImage();
            nSelectIndex = 0;
            m_goSelectImages[nSelectIndex].SetActive(true);

            return true;
        }
        else if (objClickObject.name.Contains("Agree"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 1;

            AllUnSelectImage();
            nSelectIndex = 1;
            m_goSelectImages[nSelectIndex].SetActive(true);

            return true;
        }
        else if (objClickObject.name.Contains("Home"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 2;

            AllUnSelectImage();
            nSelectIndex = 2;
            m_goSelectImages[nSelectIndex].SetActive(true);

            return true;
        }
       
        return false;
    }

    /// <summary>
    /// S commits the highlighted slot as a result code, and L and R move the highlight. The handler
    /// works while the result object is active, or at any time in shoot-panel mode.
    /// </summary>
    public void OnKeypadBegan(string keys)
    {
        if (m_nRet != 5 && !m_goResultObject.activeInHierarchy)
        {
            return;
        }


        if (keys.CompareTo("S") == 0)
        {
            // Slot 0 maps to 3, or to 4 in shoot-panel mode, and only from codes 0 or 5; slots 1
            // and 2 always overwrite the code.
            if (nSelectIndex == 0)
            {
                if (m_nRet == 0)
                {
                    m_nRet = 3;
                }
                else if (m_nRet == 5)
                {
                    m_nRet = 4;
                }
            }
            else if (nSelectIndex == 1)
            {
                m_nRet = 1;
            }
            else if (nSelectIndex == 2)
            {
                m_nRet = 2;
            }
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
        }
        else if (keys.CompareTo("L") == 0)
        {
            SelectButton(false);
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Move");
        }
        else if (keys.CompareTo("R") == 0)
        {
            SelectButton(true);
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Move");
        }
    }

    /// <summary>
    /// Moves the highlight with wrap over 0 to 2, e.g. right from 2 gives 3, which wraps to 0, and
    /// left from 0 gives 2.
    /// </summary>
    private void SelectButton(bool up)
    {
        AllUnSelectImage();
        if (up)
        {
            nSelectIndex++;
            if (nSelectIndex > 2)
            {
                nSelectIndex = 0;
            }
        }
        else
        {
            nSelectIndex--;
            if (nSelectIndex < 0)
            {
                nSelectIndex = 2;
            }
        }

        m_goSelectImages[nSelectIndex].SetActive(true);
    }

    private void AllUnSelectImage()
    {
        for (int i = 0; i < m_goSelectImages.Length; i++)
        {
            m_goSelectImages[i].SetActive(false);
        }
    }

    /// <summary>
    /// true moves the three buttons under the shoot panel, hides its menu button and enters mode 5;
    /// false moves them back and resets the code to 0. Rotate adds to the current rotation, so the
    /// false branch and ResultShow reset the Back image rotation.
    /// </summary>
    public void ChangeButton(bool v)
    {
        if (v)
        {
            m_transBackImage.Rotate(backVector);
            m_goThreeBtn.transform.SetParent(Singleton<GameUIShootPage>.Instance.m_goShootPanel.transform);
            Singleton<GameUIShootPage>.Instance.HideMenuButton();
            m_nRet = 5;
        }
        else
        {
            m_transBackImage.localRotation = zeroQuaternion;
            m_goThreeBtn.transform.SetParent(m_goResultObject.transform);
            m_nRet = 0;
        }
    }

    /// <summary>
    /// Each button's highlight is the first child of the matching ThreeBtn child; any count other
    /// than 3 leaves the array null.
    /// </summary>
    private void SetGameObjectSelectImage(int count)
    {
        if (count == 3)
        {
            m_goSelectImages = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                m_goSelectImages[i] = m_goThreeBtn.transform.GetChild(i).GetChild(0).gameObject;
            }
        }
    }

    /// <summary>
    /// Callers poll this; the value stays until StartA, ChangeButton or a new choice changes it.
    /// </summary>
    public int Proc()
    {
        return m_nRet;
    }
}
