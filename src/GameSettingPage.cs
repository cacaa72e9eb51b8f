  /*
   * Drives a settings panel for game rules. It copies stored Setting values into four input fields
   * and two toggles, and writes them back on save. StartA must run first: it finds the panel and
   * its six rows by name, caches each row's label and control, then hides the panel. One cursor,
   * nSelectIndex, runs from 0 to 7: 0 is the title shared with GameUISettingPage, 1 to 6 are the
   * rows in the order of the parents array, and 7 is the save button. Clicks and keypad input both
   * move that cursor and change the value under it, while saving and page switches go through
   * GameUISettingPage.
   */
  using UnityEngine;
  using UnityEngine.UI;
  
  public class GameSettingPage : Singleton<GameSettingPage>
  {
    /// <summary>
    /// Child names under GameSettingPanel; a name's position is its row, and the cursor value for a
    /// row is that position plus one.
    /// </summary>
    private string[] parents = { "Player Shoot", "Shoot Time", "Play Time", "Max Round", "Hit Effect", "Hide Shoot Point" };
    /// <summary>
    /// Names of the clickable pieces inside a row, as IndexCheck compares them: entries 0 and 1
    /// step a number up or down, entry 4 flips a toggle, and entry 2 selects the title.
    /// </summary>
    private string[] subParents = { "Up Image", "Down Image", "Game Title Text", "Level Title Text", "Toggle" };
    private GameObject _objGameSettingPanel;
    private GameObject _objPlayerShoot;
    private GameObject _objShootTime;
    private GameObject _objPlayTime;
    private GameObject _objMaxRound;
    private GameObject _objHitEffect;
    private GameObject _objHideShootPoint;
  
    /// <summary>
    /// Row labels indexed by row; inputFields cover rows 0 to 3 and toggles rows 4 and 5, so a
    /// toggle's index is the cursor minus 5.
    /// </summary>
    private Text[] texts;
    private InputField[] inputFields;
    private Toggle[] toggles;
    /// <summary>
    /// Cursor over title (0), rows (1 to 6) and save button (7); SelectEffect wraps it at both
    /// ends.
    /// </summary>
    private int nSelectIndex;
  
    /// <summary>
    /// Must be called once before any other member, because every other method reads the fields it
    /// fills.
    /// </summary>
    public void StartA()
    {
      nSelectIndex = 0;
  
      _objGameSettingPanel = GameObject.Find("GameSettingPanel");
  
      _objPlayerShoot = _objGameSettingPanel.transform.Find(parents[0]).gameObject;
      _objShootTime = _objGameSettingPanel.transform.Find(parents[1]).gameObject;
      _objPlayTime = _objGameSettingPanel.transform.Find(parents[2]).gameObject;
      _objMaxRound = _objGameSettingPanel.transform.Find(parents[3]).gameObject;
  
      _objHitEffect = _objGameSettingPanel.transform.Find(parents[4]).gameObject;
      _objHideShootPoint = _objGameSettingPanel.transform.Find(parents[5]).gameObject;
  
      SetSelectObjs();
      Close();
    }
  
    private void SetSelectObjs()
    {
      texts = new Text[6];
      // Each row keeps its label under child 1's first child and its control under child 0;
      // GetChild throws if a row has fewer children.
      texts[0] = _objPlayerShoot.transform.GetChild(1).GetChild(0).GetComponent<Text>();
      texts[1] = _objShootTime.transform.GetChild(1).GetChild(0).GetComponent<Text>();
      texts[2] = _objPlayTime.transform.GetChild(1).GetChild(0).GetComponent<Text>();
      texts[3] = _objMaxRound.transform.GetChild(1).GetChild(0).GetComponent<Text>();
      texts[4] = _objHitEffect.transform.GetChild(1).GetChild(0).GetComponent<Text>();
      texts[5] = _objHideShootPoint.transform.GetChild(1).GetChild(0).GetComponent<Text>();
  
      inputFields = new InputField[4];
      inputFields[0] = _objPlayerShoot.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
      inputFields[1] = _objShootTime.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
      inputFields[2] = _objPlayTime.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
      inputFields[3] = _objMaxRound.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
  
      toggles = new Toggle[2];
      toggles[0] = _objHitEffect.transform.GetChild(0).Find("Toggle").GetComponent<Toggle>();
      toggles[1] = _objHideShootPoint.transform.GetChild(0).Find("Toggle").GetComponent<Toggle>();
    }
  
    /// <summary>
    /// Clears every highlight: all row labels go white and the title and save button are switched
    /// off on GameUISettingPage, so a caller can then highlight exactly one item.
    /// </summary>
    private void OnAllUnselect()
    {
      for (int i = 0; i < texts.Length; i++)
      {
        texts[i].color = Color.white;
      }
      Singleton<GameUISettingPage>.Instance.SelectTitle(0, false);
      Singleton<GameUISettingPage>.Instance.SelectSaveButton(false);
    }
  
    /// <summary>
    /// Opens the panel with the cursor on the title after reloading the controls from Setting, so
    /// edits left from an earlier visit that were not saved are replaced.
    /// </summary>
    public void StartShow()
    {
      nSelectIndex = 0;
      OnAllUnselect();
      SetConfig();
      Singleton<GameUISettingPage>.Instance.SelectTitle(0, true);
      Singleton<GameUISettingPage>.Instance.SelectSaveButton(false);
  
      SetActive(true);
    }
  
    public void SetActive()
    {
      SetActive(true);
    }
  
    public void SetActive(bool bIsActive)
    {
      _objGameSettingPanel.SetActive(bIsActive);
    }
  
    /// <summary>
    /// Also drops the title highlight and clears InputDisplay, so a later StartShow begins without
    /// a stale marker.
    /// </summary>
    public void Close()
    {
      SetActive(false);
      Singleton<GameUISettingPage>.Instance.SelectTitle(0, false);
      SingletonA<InputDisplay>.Instance.Clear();
    }
  
    public bool GetActive()
    {
      // Reports the panel's own active flag; the input handlers test activeInHierarchy instead,
      // which also depends on its parents.
      return _objGameSettingPanel.activeSelf;
    }
  
    private void SetConfig()
    {
  
      // Bullet count is element 0 of an array setting, so it is read here and written in
      // SaveGameConfig with an index, while the other values use plain keys.
      inputFields[0].text = SingletonA<Setting>.Instance.GetValueInt("nLimitBulletCount", 0).ToString();
      // Shoot time is shown with default float formatting here, but is rewritten with one decimal
      // once an arrow changes it.
      inputFields[1].text = SingletonA<Setting>.Instance.GetValueFloat("fLimitShootTime").ToString();
      inputFields[2].text = SingletonA<Setting>.Instance.GetValueInt("nLimitTime").ToString();
      inputFields[3].text = SingletonA<Setting>.Instance.GetValueInt("nMaxRound").ToString();
      toggles[0].isOn = SingletonA<Setting>.Instance.GetValueBool("bIsHitEffect");
      toggles[1].isOn = SingletonA<Setting>.Instance.GetValueBool("bIsSoonBullet");
  
    }
  
    /// <summary>
    /// Parses each field back into Setting in row order; every field must hold text that int.Parse
    /// or float.Parse accepts, since a parse failure throws before the later settings are written.
    /// </summary>
    public void SaveGameConfig()
    {
      int nLimitBulletCount = int.Parse(inputFields[0].text);
      SingletonA<Setting>.Instance.SetArrayValue("nLimitBulletCount", 0, nLimitBulletCount);
  
      float fLimitShootTime = float.Parse(inputFields[1].text);
      SingletonA<Setting>.Instance.SetObjectValue("fLimitShootTime", fLimitShootTime);
  
      int nLimitTime = int.Parse(inputFields[2].text);
      SingletonA<Setting>.Instance.SetObjectValue("nLimitTime", nLimitTime);
  
      int nMaxRound = int.Parse(inputFields[3].text);
      SingletonA<Setting>.Instance.SetObjectValue("nMaxRound", nMaxRound);
  
      bool bIsHitEffect = toggles[0].isOn;
      SingletonA<Setting>.Instance.SetObjectValue("bIsHitEffect", bIsHitEffect);
      bool bIsSoonBullet = toggles[1].isOn;
      SingletonA<Setting>.Instance.SetObjectValue("bIsSoonBullet", bIsSoonBullet);
    }
  
    /// <summary>
    /// Returns false when the panel is not shown in the hierarchy, or when the click hit nothing,
    /// in which case the miss sound plays; any hit plays the button sound and returns true. The
    /// click marker is drawn before the hit test, so misses are marked too.
    /// </summary>
    public bool UIOnClick(float x, float y)
    {
      if (!_objGameSettingPanel.activeInHierarchy)
      {
        return false;
      }
  
      GameObject objClickObject = MHGameObjectManager.GetClickedObject2D(new Vector2(x, y), Camera.main);
      SingletonA<InputDisplay>.Instance.Display(x, y);
      if (objClickObject == null)
      {
        SingletonA<AudioPlayer>.Instance.Play("MissA", "MissA1");
        return false;
      }
      SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
      // Start saves through GameUISettingPage; every other hit goes to IndexCheck, which handles
      // unknown objects by keeping the cursor.
      if (objClickObject.name.Equals("Start"))
      {
        Singleton<GameUISettingPage>.Instance.Save();
        return true;
      }
      else
      {
        IndexCheck(objClickObject);
        return true;
      }
    }
  
    /// <summary>
    /// U and D move the cursor up or down, L and R lower or raise the value under it, S flips a
    /// toggle or saves, and M and SM pass 1 and 2 to GameUISettingPage.SetProc. Every key, even an
    /// unmatched one, plays the button sound while the panel is shown.
    /// </summary>
    public void OnKeypadBegan(string keys)
    {
      if (!_objGameSettingPanel.activeInHierarchy)
      {
        return;
      }
      SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
      if (keys.Equals("U"))
      {
        SelectEffect(true);
      }
      else if (keys.Equals("D"))
      {
        SelectEffect(false);
      }
      else if (keys.Equals("L"))
      {
        OnValuesChange(false);
      }
      else if (keys.Equals("R"))
      {
        OnValuesChange(true);
      }
      else if (keys.Equals("S"))
      {
        OnValuesChange();
      }
      else if (keys.Equals("M"))
      {
        Singleton<GameUISettingPage>.Instance.SetProc(1);
      }
      else if (keys.Equals("SM"))
      {
        Singleton<GameUISettingPage>.Instance.SetProc(2);
      }
    }
  
    /// <summary>
    /// Finds the row from the clicked object's grandparent name and sets the cursor to that row's
    /// position plus one, so OnValuesChange acts on it. The increment at the end followed by
    /// SelectEffect(true), which decrements, leaves the cursor as set and repaints the highlight.
    /// E.g. the Down Image of Play Time sets 3 and lowers Play Time; 3 becomes 4, then back to 3,
    /// and texts[2] turns green. A hit that matches no row and is not the title keeps the previous
    /// cursor.
    /// </summary>
    private void IndexCheck(GameObject gameObject)
    {
      if (gameObject.transform.parent.parent.name.Equals(parents[0]))
      {
        nSelectIndex = 0 + 1;
        if (gameObject.name.Equals(subParents[0]))
        {
          OnValuesChange(true);
        }
        else if (gameObject.name.Equals(subParents[1]))
        {
          OnValuesChange(false);
        }
      }
      else if (gameObject.transform.parent.parent.name.Equals(parents[1]))
      {
        nSelectIndex = 1 + 1;
        if (gameObject.name.Equals(subParents[0]))
        {
          OnValuesChange(true);
        }
        else if (gameObject.name.Equals(subParents[1]))
        {
          OnValuesChange(false);
        }
      }
      else if (gameObject.transform.parent.parent.name.Equals(parents[2]))
      {
        nSelectIndex = 2 + 1;
        if (gameObject.name.Equals(subParents[0]))
        {
          OnValuesChange(true);
        }
        else if (gameObject.name.Equals(subParents[1]))
        {
          OnValuesChange(false);
        }
      }
      else if (gameObject.transform.parent.parent.name.Equals(parents[3]))
      {
        nSelectIndex = 3 + 1;
        if (gameObject.name.Equals(subParents[0]))
        {
          OnValuesChange(true);
        }
        else if (gameObject.name.Equals(subParents[1]))
        {
          OnValuesChange(false);
        }
      }
      else if (gameObject.transform.parent.parent.name.Equals(parents[4]))
      {
        nSelectIndex = 4 + 1;
        if (gameObject.name.Equals(subParents[4]))
        {
          OnValuesChange();
        }
      }
      else if (gameObject.transform.parent.parent.name.Equals(parents[5]))
      {
        nSelectIndex = 5 + 1;
        if (gameObject.name.Equals(subParents[4]))
        {
          OnValuesChange();
        }
      }
      else if (gameObject.name.Equals(subParents[2]))
      {
        // A click on the title only moves the cursor there; unlike L or R on the title, it does
        // not switch to the level page.
        nSelectIndex = 0;
      }
  
      nSelectIndex++; // 게임 변경 버튼 처리
      SelectEffect(true);
    }
  
    /// <summary>
    /// isUP moves toward the title by decrementing. Both directions wrap over 0 to 7, e.g. up from
    /// 0 lands on 7, the save button, and down from 7 lands on 0. Afterwards only the item under
    /// the cursor is highlighted.
    /// </summary>
    private void SelectEffect(bool isUP)
    {
      if (isUP)
      {
        nSelectIndex--;
        if (nSelectIndex < 0)
        {
          nSelectIndex = 7;
        }
      }
      else
      {
        nSelectIndex++;
        if (nSelectIndex > 7)
        {
          nSelectIndex = 0;
        }
      }
  
      OnAllUnselect();
      if (nSelectIndex == 0)
      {
        Singleton<GameUISettingPage>.Instance.SelectTitle(0, true);
      }
      else if (nSelectIndex == 7)
      {
        Singleton<GameUISettingPage>.Instance.SelectSaveButton(true);
      }
      else if (0 < nSelectIndex && nSelectIndex < 7)
      {
        // Row labels are indexed by cursor minus one, because cursor 0 is the title.
        texts[nSelectIndex - 1].color = GameDataUtil.HexToColor("175F04FF");  // 초록
      }
  
    }
  
    /// <summary>
    /// On the title either arrow closes this page and opens the level settings page through
    /// GameUISettingPage.ChangePage(1). On cursors 1 to 4 it steps the field and clamps only in the
    /// direction moved: bullet count steps 1 up to 50, play time steps 5 between 10 and 1000, and
    /// max round steps 1 up to 10, with 1 as the floor for both step-1 rows. Cursors 5 to 7 ignore
    /// arrows.
    /// </summary>
    private void OnValuesChange(bool isUP)
    {
      if (nSelectIndex == 0)
      {
        Close();
        Singleton<GameUISettingPage>.Instance.ChangePage(1);
        Singleton<LevelSettingPage>.Instance.StartShow();
      }
      else if (nSelectIndex == 1 || nSelectIndex == 3 || nSelectIndex == 4) // inputField = 4개
      {
        // E.g. cursor 4 edits inputFields[3], Max Round; the field must hold integer text or
        // int.Parse throws.
        int nValue = int.Parse(inputFields[nSelectIndex - 1].text); // - 1 : title 0 + 1 : play 고려
        if (isUP)
        {
          if (nSelectIndex == 3)
          {
            // E.g. 998 plus 5 gives 1003, which is clamped to 1000.
            nValue += 5;
            if (nValue > 1000)
            {
              nValue = 1000;
            }
          }
          else
          {
            nValue++;
            if (nSelectIndex == 1)
            {
              if (nValue > 50)
              {
                nValue = 50;
              }
            }
            else
            {
              if (nValue > 10)
              {
                nValue = 10;
              }
            }
          }
        }
        else
        {
          if (nSelectIndex == 3)
          {
            nValue -= 5;
            if (nValue < 10)
            {
              nValue = 10;
            }
          }
          else
          {
            nValue -= 1;
            if (nValue < 1)
            {
              nValue = 1;
            }
          }
        }
        inputFields[nSelectIndex - 1].text = nValue.ToString();
      }
      else if (nSelectIndex == 2)
      {
        // Shoot time steps by 0.1 within 1 to 10, e.g. 9.95 plus 0.1 is 10.05, clamped to 10 and
        // written as "10.0"; writing with one decimal also keeps repeated 0.1 steps from showing
        // float drift.
        float fValue = float.Parse(inputFields[nSelectIndex - 1].text);
        if (isUP)
        {
          fValue += 0.1f;
          if (fValue > 10)
          {
            fValue = 10;
          }
        }
        else
        {
          fValue -= 0.1f;
          if (fValue < 1)
          {
            fValue = 1;
          }
        }
        inputFields[nSelectIndex - 1].text = string.Format("{0:F1}", fValue);
      }
    }
  
    /// <summary>
    /// Handles S and toggle clicks: cursor 5 or 6 flips toggles[cursor - 5], cursor 7 saves through
    /// GameUISettingPage, and every other cursor does nothing.
    /// </summary>
    private void OnValuesChange()
    {
      if (4 < nSelectIndex && nSelectIndex < 7) // toggle은 5, 6
      {
        if (toggles[nSelectIndex - 5].isOn)
        {
          toggles[nSelectIndex - 5].isOn = false;
        }
        else
        {
          toggles[nSelectIndex - 5].isOn = true;
        }
      }
      else if (nSelectIndex == 7)
      {
        Singleton<GameUISettingPage>.Instance.Save();
      }
    }
  }
