/*
 * Runs the play screen of a letter-guessing quiz, and also a read-only knowledge view of the same
 * questions. Each question is a ';'-separated record: fields 1–3 are answer rows laid out as
 * letter boxes, and their letters are scattered over a pool of letter buttons. Field 0, the id and
 * fields 4–7 supply three pictures and a fact panel. PrepareResources must run first, because it
 * caches every component the other methods use. ResetLayer then opens the select layer or resumes
 * a saved board through ContinuePlay, while DefineNextQuestion starts a new board through
 * NextPlay. Update polls the pointer each frame, currentLayer decides which controls respond, and
 * isWin delays the finish layer after CheckAnswer.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class LayerPlayBehaviour : MonoBehaviour
{
    //--------------------------------------------------------------------------------
    //
    // Public variables to set up utilities.
    //
    //--------------------------------------------------------------------------------
    public GameObject OBJ_GameControl;                         // 1
    /// <summary>
    /// Sibling layers this screen hands control to. Each one is activated and moved to the origin
    /// when it is shown.
    /// </summary>
    public GameObject OBJ_Layer_Menu;
    public GameObject OBJ_Layer_Select;
    public GameObject OBJ_Layer_Knowledge;
    public GameObject OBJ_Layer_GetDiamond;
    public GameObject OBJ_Layer_Confirm;
    public GameObject OBJ_Layer_Finish;

    /// <summary>
    /// Parents of the letter-box and letter-button pools. They are shown by moving to the origin
    /// and hidden by parking at x = 10.
    /// </summary>
    public GameObject OBJ_POOL_Box;                            // 2
    public GameObject OBJ_POOL_Button;
    /// <summary>
    /// Boxes hold the letters of the three answer rows in reading order. A box stores the index of
    /// the button it took its letter from as buttonId, with -1 meaning the box is still empty.
    /// </summary>
    public GameObject[] POOL_Boxs;
    public GameObject[] POOL_Buttons;

    /// <summary>
    /// Each control pairs a ButtonBehaviour, which gives the pressed look, with a Collider2D cached
    /// below for hit testing.
    /// </summary>
    public GameObject BTN_Back;                                // 3
    public GameObject BTN_Diamond;
    public GameObject BTN_Previous;
    public GameObject BTN_Next;
    public GameObject BTN_Hint;
    public GameObject BTN_Skip;
    public GameObject BTN_FindWrong;
    public GameObject BTN_Share;
    public GameObject BTN_Close;

    /// <summary>
    /// OBJ_Pictures shows one of the three SP_Picture sprites at a time. Tapping OBJ_PicBack
    /// enlarges it over OBJ_BlurBg.
    /// </summary>
    public GameObject OBJ_Pictures;                            // 4
    public GameObject OBJ_PicBack;
    public GameObject OBJ_BlurBg;
    public GUIText TXT_Progress;

    public GameObject OBJ_Content;                              // 5
    private Sprite[] SP_Picture = new Sprite[3];                // 6
    // 0 : picture out;
    // 1 : picture map;
    // 2 : picture flag;

    //--------------------------------------------------------------------------------
    //
    // Private variables to set up utilities.
    //
    //--------------------------------------------------------------------------------
    private GameController gameController;                      // 1
    private GameDatas gameDatas;

    private LayerMenuBehaviour layerMenuBehaviour;              // 2
    private LayerSelectBehaviour layerSelectBehaviour;
    private LayerKnowledgeBehaviour layerKnowledgeBehaviour;
    private LayerGetDiamondBehaviour layerGetDiamonBehaviour;
    private LayerConfirmBehaviour layerConfirmBehaviour;
    private LayerFinishBehaviour layerFinishBehaviour;

    private ButtonBehaviour buttonBehaviour_Back;                // 3
    private ButtonBehaviour buttonBehaviour_Diamond;
    private ButtonBehaviour buttonBehaviour_Previous;
    private ButtonBehaviour buttonBehaviour_Next;
    private ButtonBehaviour buttonBehaviour_Hint;
    private ButtonBehaviour buttonBehaviour_Skip;
    private ButtonBehaviour buttonBehaviour_FindWrong;
    private ButtonBehaviour buttonBehaviour_Share;
    private ButtonBehaviour buttonBehaviour_Close;

    /// <summary>
    /// Cached in PrepareResources. TouchOnButtons finds the tapped control by checking reference
    /// equality against the single collider that Physics2D.OverlapPoint returns.
    /// </summary>
    private Collider2D COL2_OBJ_PicBack;                        // 5
    private Collider2D COL2_BTN_Back;
    private Collider2D COL2_BTN_Diamond;
    private Collider2D COL2_BTN_Previous;
    private Collider2D COL2_BTN_Next;
    private Collider2D COL2_BTN_Hint;
    private Collider2D COL2_BTN_Skip;
    private Collider2D COL2_BTN_FindWrong;
    private Collider2D COL2_BTN_Share;
    private Collider2D COL2_BTN_Close;

    /// <summary>
    /// Lockout time in seconds for currentLayer 2. Update counts it down, and at zero it restores
    /// 0.5 and reopens normal input.
    /// </summary>
    private float timeCharge = 0.5f;                            // 6

    private SpriteRenderer SPR_OBJ_Pictures;                    // 7

    public Sprite SP_Unknow;                                // 8

    public bool isKnowledge = false;
    /// <summary>
    /// Value 2 also occurs: HidePicture sets it, and touches are then ignored until timeCharge runs
    /// out.
    /// </summary>
    public int currentLayer = 0;
    // 0 : normal;
    // 1 : extra layer show;

    public int choose;
    /// <summary>
    /// -1 means no question. Otherwise it indexes gameDatas.POOL_Questions and
    /// gameController.SP_Flags, and it is the key for the question's status.
    /// </summary>
    private int questionId = -1;

    /// <summary>
    /// questionLength is the target that CheckAnswer compares its count against, and WriteNextText
    /// and HintNextText compare answerLength with it. This class only ever resets these two to
    /// zero.
    /// </summary>
    public int questionLength = 0;
    public int answerLength = 0;
    public int progress = 0;

    /// <summary>
    /// Fields of the current record: 0 is the region code, 1–3 are the answer rows, 4 the name, 5
    /// the capital, 6 the area and 7 the population.
    /// </summary>
    public string[] STR_Question;

    private float scale_x;
    private float scale_y;
    /// <summary>
    /// Uniform scale for each picture: scale_pic fits a 3.0 × 2.4 area at pic_pos, and scale_show
    /// fits 4.0 × 6.0 at show_pos in the enlarged view.
    /// </summary>
    private float[] scale_pic = new float[3];
    private float[] scale_show = new float[3];
    private Vector2 pic_pos = new Vector2(0.0f, 1.8f);
    private Vector2 show_pos = new Vector2(0.0f, 1.0f);

    /// <summary>
    /// Set by a correct answer. Update waits timeWin seconds, calls ShowWin, then restores the
    /// timer from resetTimeWin. While isWin is true, play taps, letter writes and erases are
    /// ignored.
    /// </summary>
    private bool isWin = false;
    private float timeWin = 2.0f;
    private float resetTimeWin = 2.0f;

    public GUIText TXT_Name;
    public GUIText TXT_Location;
    public GUIText TXT_Capital;
    public GUIText TXT_Area;
    public GUIText TXT_Population;

    /// <summary>
    /// Id of the last solved question, kept after gameDatas clears its current question.
    /// </summary>
    public int previousQues;
    /// <summary>
    /// Number of ready boxes that held the correct letter at the last CheckAnswer.
    /// </summary>
    public int right;

    /// <summary>
    /// Counts returns to the knowledge layer; BackToKnowledge uses it to pick the ad type.
    /// </summary>
    private int adshow = 0;

    public int progresss;

    //--------------------------------------------------------------------------------
    //
    // Unity functions.
    //
    //--------------------------------------------------------------------------------
    void Update () 
    {
        // ScreenToWorldPoint returns a Vector3. Assigning it to a Vector2 drops z, which
        // Physics2D.OverlapPoint does not use.
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        TouchOnButtons(worldPoint);

        // currentLayer 2 is a short input lockout. TouchOnButtons only handles layers 0 and 1, so
        // nothing responds until timeCharge reaches zero.
        if (currentLayer == 2)
        {
            timeCharge -= Time.deltaTime;
            if (timeCharge <= 0.0f)
            {
                currentLayer = 0;
                timeCharge = 0.5f;
            }
        }

        // Completes the win delay that CheckAnswer started, then resets the timer for the next
        // win.
        if (isWin)
        {
            timeWin -= Time.deltaTime;
            if (timeWin <= 0.0f)
            {
                ShowWin();
                timeWin = resetTimeWin;
                isWin = false;
            }
        }

        // Space and Z move questionId by one and deal a fresh board through NextPlay, without
        // writing anything to gameDatas.
        if (Input.GetKeyUp(KeyCode.Space))
        {
            questionId += 1;
            NextPlay();
        }
        if (Input.GetKeyUp(KeyCode.Z))
        {
            questionId -= 1;
            NextPlay();
        }
        // The arrow keys mirror the Previous and Next buttons and keep progress within 0..2.
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            if (progress > 0)
            {
                progress -= 1;
                UpdateProgress();
            }
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            if (progress < 2)
            {
                progress += 1;
                UpdateProgress();
            }
        }
    }

    //--------------------------------------------------------------------------------
    //
    // Public functions.
    //
    //--------------------------------------------------------------------------------
    public void PrepareResources()
    {
        // Must run before any other method here: the references cached below are used directly
        // everywhere else.
        gameController = OBJ_GameControl.GetComponent<GameController>();
        gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
        layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
        layerConfirmBehaviour = OBJ_Layer_Confirm.GetComponent<LayerConfirmBehaviour>();
        layerGetDiamonBehaviour = OBJ_Layer_GetDiamond.GetComponent<LayerGetDiamondBehaviour>();
        layerSelectBehaviour = OBJ_Layer_Select.GetComponent<LayerSelectBehaviour>();
        layerKnowledgeBehaviour = OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>();
        layerFinishBehaviour = OBJ_Layer_Finish.GetComponent<LayerFinishBehaviour>();

        buttonBehaviour_Back = BTN_Back.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Diamond = BTN_Diamond.GetComponent<ButtonBehaviour>();
        buttonBehaviour_FindWrong = BTN_FindWrong.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Hint = BTN_Hint.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Next = BTN_Next.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Previous = BTN_Previous.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Skip = BTN_Skip.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Share = BTN_Share.GetComponent<ButtonBehaviour>();
        buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();

        // Children prepare their own resources here, before any ActionShow, SetAnswerValue or
        // TouchButton call reaches them.
        buttonBehaviour_Back.PrepareResources();
        buttonBehaviour_Close.PrepareResources();
        buttonBehaviour_Diamond.PrepareResources();
        buttonBehaviour_FindWrong.PrepareResources();
        buttonBehaviour_Hint.PrepareResources();
        buttonBehaviour_Next.PrepareResources();
        buttonBehaviour_Previous.PrepareResources();
        buttonBehaviour_Share.PrepareResources();
        buttonBehaviour_Skip.PrepareResources();

        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            POOL_Boxs[i].GetComponent<BoxBehaviour>().PrepareResources();
        }
        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            POOL_Buttons[i].GetComponent<ButtonCharBehaviour>().PrepareResources();
        }
        
        COL2_OBJ_PicBack = OBJ_PicBack.GetComponent<Collider2D>();
        COL2_BTN_Back = BTN_Back.GetComponent<Collider2D>();
        COL2_BTN_Diamond = BTN_Diamond.GetComponent<Collider2D>();
        COL2_BTN_FindWrong = BTN_FindWrong.GetComponent<Collider2D>();
        COL2_BTN_Hint = BTN_Hint.GetComponent<Collider2D>();
        COL2_BTN_Next = BTN_Next.GetComponent<Collider2D>();
        COL2_BTN_Previous = BTN_Previous.GetComponent<Collider2D>();
        COL2_BTN_Skip = BTN_Skip.GetComponent<Collider2D>();
        COL2_BTN_Share = BTN_Share.GetComponent<Collider2D>();
        COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();

        SPR_OBJ_Pictures = OBJ_Pictures.GetComponent<SpriteRenderer>();

        // The close button and blur background belong only to the enlarged picture view, so they
        // start hidden.
        BTN_Close.SetActive(false);
        OBJ_BlurBg.SetActive(false);

        // The layer parks at x = 10 until another layer moves it to the origin.
        gameObject.transform.position = new Vector2(10f, 0f);
    }
    
    public void ResetLayer()
    {
        // Knowledge mode is read-only browsing, so the answering controls and the letter buttons
        // are hidden.
        if (isKnowledge)
        {
            BTN_FindWrong.SetActive(false);
            BTN_Hint.SetActive(false);
            BTN_Share.SetActive(false);
            BTN_Skip.SetActive(false);
            OBJ_POOL_Button.SetActive(false);
        }
        else
        {
            // Saved question id, or -1 when no question is in progress.
            questionId = gameDatas.getCurrentQuestion();

            BTN_FindWrong.SetActive(true);
            BTN_Hint.SetActive(true);
            BTN_Share.SetActive(true);
            BTN_Skip.SetActive(true);

            HideContent();
            OBJ_POOL_Button.SetActive(true);
            
            // If no game has started or no question is open, the select layer takes over.
            // currentLayer 1 blocks this layer's normal touches, and the button pool is parked at
            // x = 10.
            if (gameDatas.getPlay() == 0 || gameDatas.getCurrentQuestion() == -1)
            {
                OBJ_Layer_Select.SetActive(true);
                OBJ_Layer_Select.transform.position = Vector2.zero;
                currentLayer = 1;
                HideObject();

                layerSelectBehaviour.currentLayer = 2;
                layerSelectBehaviour.RefreshLayer();

                OBJ_POOL_Button.transform.position = new Vector2(10f, 0f);
            }
            // Resumes the saved board. If getPlay() returns something other than 0 or 1 while a
            // question is saved, neither branch runs.
            if (gameDatas.getPlay() == 1 && gameDatas.getCurrentQuestion() != -1)
            {
                ShowBoxs();
                ContinuePlay();
            }
        }
    }

    public void HideObject()
    {
        OBJ_PicBack.SetActive(false);
    }
    public void ShowObject()
    {
        OBJ_PicBack.SetActive(true);
    }
    public void HideBoxs()
    {
        OBJ_POOL_Box.transform.position = new Vector2(10f, 0f);
    }
    public void ShowBoxs()
    {
        OBJ_POOL_Box.transform.position = Vector2.zero;
        OBJ_POOL_Button.transform.position = Vector2.zero;
    }

    /// <summary>
    /// Knowledge view of one question: lays out the boxes, loads pictures and fills the fact panel.
    /// The letter buttons are left alone.
    /// </summary>
    public void ShowKnowledge(int id)
    {
        questionId = id;
        STR_Question = gameDatas.POOL_Questions[questionId].Split(';');
        SetBoxsPosition();
        LoadPictures();
        ShowContent();
    }
    
    /// <summary>
    /// Picks a random question and resets all per-question saved state. choose 0 draws from
    /// available_Question at no cost; 1–5 each draw from one region list and charge one diamond;
    /// any other value keeps questionId unchanged. Random.Range with ints excludes its upper bound,
    /// so a lies in [0, Count), and the chosen list must not be empty.
    /// </summary>
    public void DefineNextQuestion(int choose)
    {
        int a = -1;

        switch (choose)
        {
            case 0:
                a = Random.Range(0, gameDatas.available_Question.Count);
                questionId = gameDatas.available_Question[a];
                break;

            case 1:
                a = Random.Range(0, gameDatas.available_Afr.Count);
                questionId = gameDatas.available_Afr[a];
                gameController.UpdateDiamond(-1);
                break;

            case 2:
                a = Random.Range(0, gameDatas.available_Ame.Count);
                questionId = gameDatas.available_Ame[a];
                gameController.UpdateDiamond(-1);
                break;

            case 3:
                a = Random.Range(0, gameDatas.available_Asi.Count);
                questionId = gameDatas.available_Asi[a];
                gameController.UpdateDiamond(-1);
                break;

            case 4:
                a = Random.Range(0, gameDatas.available_Eur.Count);
                questionId = gameDatas.available_Eur[a];
                gameController.UpdateDiamond(-1);
                break;

            case 5:
                a = Random.Range(0, gameDatas.available_Oce.Count);
                questionId = gameDatas.available_Oce[a];
                gameController.UpdateDiamond(-1);
                break;

            default:
                break;
        }

        // Marks a game as started, so ResetLayer will resume the board instead of opening the
        // select layer.
        if (gameDatas.getPlay() == 0)
        {
            gameDatas.setPlay(1);
        }

        gameDatas.setCurrentQuestion(questionId);
        gameDatas.setCurrentDiamondUse(0);
        // Each box is saved as "text,buttonIndex". "0,-1" pairs the text "0" with button -1, the
        // empty marker that ContinuePlay parses back.
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            gameDatas.setCurrentHint(i, 0);
            gameDatas.setBoxsValue(i, "0,-1");
        }
        gameDatas.saveDatas();
        // CheckAnswer deactivates every button on a win, so they are reactivated here before the
        // new board is dealt.
        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            POOL_Buttons[i].SetActive(true);
        }
        NextPlay();
    }

    /// <summary>
    /// Deals a fresh board for questionId: pictures, shuffled letter buttons, then boxes. Unlike
    /// ContinuePlay, it ignores saved box and button values.
    /// </summary>
    public void NextPlay () 
	{
		questionLength = 0;
        answerLength = 0;
        right = 0;

        OBJ_BlurBg.SetActive(false);
        OBJ_Content.SetActive(false);
        STR_Question = gameDatas.POOL_Questions[questionId].Split(';');

        LoadPictures();

        #region Button Answer Initialize

        // The three rows joined in order; a space between words still takes a position.
        string answer = STR_Question[1] + STR_Question[2] + STR_Question[3];
        // btn_pos holds the button indices not yet assigned. Each pass draws one at random and
        // removes it, so every button gets exactly one value. Example with answer "AB" and 4
        // buttons: i = 0 draws a = 2, so button 2 gets 'A' and the list is [0,1,3]. i = 1 draws a
        // = 0, so button 0 gets 'B' and the list is [1,3]. Passes i = 2 and 3 give buttons 1 and 3
        // random values.
        List<int> btn_pos = new List<int>();
        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            btn_pos.Add(i);
        }
        int a = 0, int_Value = 0;
        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            if (i < answer.Length)
            {
                a = Random.Range(0, btn_pos.Count);

                if (answer[i] != ' ')
                {
                    POOL_Buttons[btn_pos[a]].GetComponent<ButtonCharBehaviour>().SetButtonValueByString(answer[i].ToString());
                }
                else
                {
                    // A space gets a random value 0–25 (the upper bound 26 is exclusive), so no
                    // button is reserved for it.
                    int_Value = Random.Range(0, 26);
                    POOL_Buttons[btn_pos[a]].GetComponent<ButtonCharBehaviour>().SetButtonValueByInt(int_Value);
                }

                btn_pos.RemoveAt(a);
            }
            // Positions past the answer fill the remaining buttons with random values 0–25. Only
            // the first POOL_Buttons.Length answer characters are ever placed.
            if (i >= answer.Length)
            {
                int_Value = Random.Range(0, 26);
                a = Random.Range(0, btn_pos.Count);
                
                POOL_Buttons[btn_pos[a]].GetComponent<ButtonCharBehaviour>().SetButtonValueByInt(int_Value);

                btn_pos.RemoveAt(a);
            }

            // ActionShow uses the loop index, not the drawn slot. Because i covers every index,
            // each button is still shown once.
            POOL_Buttons[i].GetComponent<ButtonCharBehaviour>().ActionShow();
        }
        
        #endregion

        SetBoxsPosition();
	}

    /// <summary>
    /// Rebuilds the saved board for gameDatas' current question. Buttons take their stored values,
    /// and boxes take their stored text and button index.
    /// </summary>
    public void ContinuePlay()
    {
        questionLength = 0;
        answerLength = 0;
        right = 0;

        OBJ_BlurBg.SetActive(false);
        OBJ_Content.SetActive(false);
        questionId = gameDatas.getCurrentQuestion();
        STR_Question = gameDatas.POOL_Questions[questionId].Split(';');

        LoadPictures();

        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            string valueInt = gameDatas.getButtonsValue(i);
            POOL_Buttons[i].GetComponent<ButtonCharBehaviour>().SetButtonValueByString(valueInt);
            POOL_Buttons[i].GetComponent<ButtonCharBehaviour>().ActionShow();
        }

        // Boxes are parked at y = 5 and reset here; SetBoxsPosition repeats the same reset before
        // placing them.
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            POOL_Boxs[i].transform.position = new Vector2(0, 5f);
            POOL_Boxs[i].GetComponent<BoxBehaviour>().ResetBox();
        }

        SetBoxsPosition();

        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            // Only boxes within the total row length carry saved values. Each entry splits into
            // text and button index, and the button a box already holds is hidden so it cannot be
            // placed twice. Example: "0,-1" puts "0" with buttonId -1 and hides no button.
            if (i < STR_Question[1].Length + STR_Question[2].Length + STR_Question[3].Length)
            {
                string[] a = gameDatas.getBoxsValue(i).Split(',');
                POOL_Boxs[i].GetComponent<BoxBehaviour>().SetAnswerValue(a[0], int.Parse(a[1]));
                if (int.Parse(a[1]) != -1)
                {
                    POOL_Buttons[int.Parse(a[1])].GetComponent<ButtonCharBehaviour>().HideButton();
                }

                // A saved hint flag of 1 restores the hinted look on that box.
                if (gameDatas.getCurrentHint(i) == 1)
                {
                    POOL_Boxs[i].GetComponent<BoxBehaviour>().SetBoxHint();
                }
            }
        }
    }

    /// <summary>
    /// Lays the three rows out as centred lines at y = 0, -0.5 and -1, with spacing 0.5. k keeps
    /// counting across rows, so row 2 continues in the pool where row 1 ended. The pool must hold
    /// at least the total number of characters.
    /// </summary>
    private void SetBoxsPosition()
    {
        questionLength = 0;
        int k = 0;
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            POOL_Boxs[i].transform.position = new Vector2(0, 5f);
            POOL_Boxs[i].GetComponent<BoxBehaviour>().ResetBox();
        }
        // First answer
        for (int i = 0; i < STR_Question[1].Length; i++)
        {
            // Even length L: x = (i - L/2) * 0.5 + 0.25. For L = 4, i = 0..3 gives -0.75, -0.25,
            // 0.25, 0.75, symmetric about 0.
            if (STR_Question[1].Length % 2 == 0)
            {
                float config = (i - STR_Question[1].Length / 2) * 0.5f + 0.25f;
                POOL_Boxs[k].transform.position = new Vector2(config, 0);
            }
            // Odd length: integer steps that are then halved. For L = 3, L/2 is 1. i = 0 gives
            // (-1)*2-1 = -3, then -1, then -0.5. i = 1 gives 0, and i = 2 gives 0.5, so the middle
            // box sits at x = 0.
            if (STR_Question[1].Length % 2 != 0)
            {
                float config = (i - STR_Question[1].Length / 2) * 2 - 1;
                config = config * 0.5f + 0.5f;
                POOL_Boxs[k].transform.position = new Vector2(config / 2f, 0);
            }
            POOL_Boxs[k].GetComponent<BoxBehaviour>().SetQuestionValue(STR_Question[1][i].ToString());
            k++;
        }
        // Second answer
        for (int i = 0; i < STR_Question[2].Length; i++)
        {
            // Same layout as the first row, one row lower at y = -0.5.
            if (STR_Question[2].Length % 2 == 0)
            {
                float config = (i - STR_Question[2].Length / 2) * 0.5f + 0.25f;
                POOL_Boxs[k].transform.position = new Vector2(config, -0.5f);
            }
            if (STR_Question[2].Length % 2 != 0)
            {
                float config = (i - STR_Question[2].Length / 2) * 2 - 1;
                config = config * 0.5f + 0.5f;
                POOL_Boxs[k].transform.position = new Vector2(config / 2f, -0.5f);
            }
            POOL_Boxs[k].GetComponent<BoxBehaviour>().SetQuestionValue(STR_Question[2][i].ToString());
            k++;
        }
        // Third answer
        for (int i = 0; i < STR_Question[3].Length; i++)
        {
            // Same layout again at y = -1.
            if (STR_Question[3].Length % 2 == 0)
            {
                float config = (i - STR_Question[3].Length / 2) * 0.5f + 0.25f;
                POOL_Boxs[k].transform.position = new Vector2(config, -1f);
            }
            if (STR_Question[3].Length % 2 != 0)
            {
                float config = (i - STR_Question[3].Length / 2) * 2 - 1;
                config = config * 0.5f + 0.5f;
                POOL_Boxs[k].transform.position = new Vector2(config / 2f, -1f);
            }
            POOL_Boxs[k].GetComponent<BoxBehaviour>().SetQuestionValue(STR_Question[3][i].ToString());
            k++;
        }

        // Shows the boxes with index below questionLength, a value this method zeroed at its
        // start.
        for (int i = 0; i < questionLength; i++)
        {
            POOL_Boxs[i].GetComponent<BoxBehaviour>().ActionShow();
        }

        // In knowledge mode, every pool box receives the question's solve status.
        if (isKnowledge)
        {
            for (int i = 0; i < POOL_Boxs.Length; i++)
            {
                POOL_Boxs[i].GetComponent<BoxBehaviour>().ShowKnowledge(gameDatas.getQuestionStatus(questionId));
            }
        }
    }
    
    /// <summary>
    /// Fills SP_Picture and both scale arrays for questionId, then returns to the first picture.
    /// </summary>
    private void LoadPictures()
    {
        // Real images load when playing a question with status 0, or when browsing one with a
        // nonzero status, which CheckAnswer writes on a solve.
        if ((gameDatas.getQuestionStatus(questionId) == 0 && !isKnowledge) ||
            (gameDatas.getQuestionStatus(questionId) != 0 && isKnowledge))
        {
            // The outline and map come from Resources as "<region>_<id>_out" and "_map", and the
            // flag is SP_Flags[id]. Each must exist, because its bounds are read below.
            string resourceString = STR_Question[0] + "_" + questionId + "_out";
            SP_Picture[0] = Resources.Load(resourceString, typeof(Sprite)) as Sprite;
            resourceString = STR_Question[0] + "_" + questionId + "_map";
            SP_Picture[1] = Resources.Load(resourceString, typeof(Sprite)) as Sprite;
            SP_Picture[2] = gameController.SP_Flags[questionId];

            for (int i = 0; i < 3; i++)
            {
                // Taking the smaller of the two ratios fits the sprite inside 3.0 × 2.4 and keeps
                // its aspect. Example: a 6 × 3 sprite gives 0.5 and 0.8, so 0.5 and a 3 × 1.5
                // image. For the 4.0 × 6.0 view it gives 0.667 and 2, so 4 × 2.
                scale_x = 3.0f / SP_Picture[i].bounds.size.x;
                scale_y = 2.4f / SP_Picture[i].bounds.size.y;
                if (scale_x <= scale_y)
                {
                    scale_pic[i] = scale_x;
                }
                else
                {
                    scale_pic[i] = scale_y;
                }
                scale_x = 4.0f / SP_Picture[i].bounds.size.x;
                scale_y = 6.0f / SP_Picture[i].bounds.size.y;
                if (scale_x <= scale_y)
                {
                    scale_show[i] = scale_x;
                }
                else
                {
                    scale_show[i] = scale_y;
                }
            }
        }

        // Browsing an unsolved question shows SP_Ranks[0] at scale 1 in all three slots.
        if (isKnowledge &&
            (gameDatas.getQuestionStatus(questionId) == 0))
        {
            SP_Picture[0] = gameController.SP_Ranks[0];
            SP_Picture[1] = gameController.SP_Ranks[0];
            SP_Picture[2] = gameController.SP_Ranks[0];
            scale_pic[0] = 1.0f;
            scale_pic[1] = 1.0f;
            scale_pic[2] = 1.0f;
            scale_show[0] = 1.0f;
            scale_show[1] = 1.0f;
            scale_show[2] = 1.0f;
        }

        // Each load starts again at picture 0.
        progress = 0;
        UpdateProgress();
    }
    /// <summary>
    /// progress must lie in 0..2: it indexes SP_Picture and scale_pic and is shown as 1/3 to 3/3.
    /// </summary>
    public void UpdateProgress()
    {
        TXT_Progress.text = (progress + 1).ToString() + "/3";
        SPR_OBJ_Pictures.sprite = SP_Picture[progress];
		OBJ_Pictures.transform.localScale = new Vector2(scale_pic[progress], scale_pic[progress]);
    }
    /// <summary>
    /// Spends one diamond to step to the next picture, saving before the diamond change. Call it
    /// only while progress is below 2, since the new value indexes SP_Picture.
    /// </summary>
    public void UnlockProgress()
    {
        gameDatas.saveDatas();
        gameController.UpdateDiamond(-1);
        progress += 1;
        UpdateProgress();
    }

    /// <summary>
    /// Enlarged view: moves the picture to show_pos at scale_show and shows the blur and Close.
    /// currentLayer 1 means only Close responds in TouchOnButtons. In play mode the button pool is
    /// hidden as well.
    /// </summary>
    public void ShowPicture()
    {
        TXT_Progress.color = gameController.CLR_Text_Blur;
        gameController.BlurText();
        HideContent();
        OBJ_BlurBg.SetActive(true);
        OBJ_BlurBg.transform.position = Vector2.zero;
        BTN_Close.SetActive(true);
        OBJ_Pictures.transform.position = show_pos;
        OBJ_Pictures.transform.localScale = new Vector2(scale_show[progress], scale_show[progress]);
        currentLayer = 1;
        if (!isKnowledge)
        {
            OBJ_POOL_Button.SetActive(false);
        }
    }
    /// <summary>
    /// Reverses ShowPicture. Setting currentLayer to 2 starts the 0.5 s lockout in Update instead
    /// of reopening input at once.
    /// </summary>
    public void HidePicture()
    {
        TXT_Progress.color = gameController.CLR_Text_Normal;
        gameController.NormalText();
        ShowContent();
        OBJ_BlurBg.SetActive(false);
        BTN_Close.SetActive(false);
        OBJ_Pictures.transform.position = pic_pos;
        OBJ_Pictures.transform.localScale = new Vector2(scale_pic[progress], scale_pic[progress]);
        currentLayer = 2;
        if (!isKnowledge)
        {
            OBJ_POOL_Button.SetActive(true);
        }
    }

    /// <summary>
    /// Fact panel: filled from fields 4–7 once the status is nonzero, or filled with "?" when
    /// browsing an unsolved question. Otherwise it is left as it was, and NextPlay and ContinuePlay
    /// keep it hidden during play.
    /// </summary>
    public void ShowContent()
    {
        if (gameDatas.getQuestionStatus(questionId) != 0)
        {
            OBJ_Content.SetActive(true);
            TXT_Name.text = STR_Question[4];
            
            string location = string.Empty;
            // An unrecognised region code leaves the location text empty.
            if (STR_Question[0] == "afr")
            {
                location = "Africa";
            }
            else if (STR_Question[0] == "ame")
            {
                location = "America";
            }
            else if (STR_Question[0] == "asi")
            {
                location = "Asia";
            }
            else if (STR_Question[0] == "eur")
            {
                location = "Europe";
            }
            else if (STR_Question[0] == "oce")
            {
                location = "Oceania";
            }
            TXT_Location.text = location;
            TXT_Capital.text = STR_Question[5];
            TXT_Area.text = STR_Question[6];
            TXT_Population.text = STR_Question[7];
        }
        if (isKnowledge && 
            gameDatas.getQuestionStatus(questionId) == 0)
        {
            OBJ_Content.SetActive(true);
            TXT_Name.text = "?";
            TXT_Location.text = "?";
            TXT_Capital.text = "?";
            TXT_Area.text = "?";
            TXT_Population.text = "?";
        }
    }

    public void HideContent()
    {
        OBJ_Content.SetActive(false);
    }

    /// <summary>
    /// Puts a tapped letter into the first ready box with buttonId -1, scanning in pool order, and
    /// hides that button. With no such box, nothing is placed. The completeness check below runs
    /// even while isWin is set.
    /// </summary>
    public void WriteNextText(string str_value, int btn_id)
    {
        if (isWin == false)
        {
            for (int i = 0; i < POOL_Boxs.Length; i++)
            {
                BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
                if (b.isReady && b.buttonId == -1)
                {
                    b.SetAnswerValue(str_value, btn_id);
                    POOL_Buttons[btn_id].GetComponent<ButtonCharBehaviour>().HideButton();
                    break;
                }
            }
        }
        if (answerLength == questionLength)
        {
            CheckAnswer();
        }
    }
    /// <summary>
    /// Only shows the button again; no box is cleared here.
    /// </summary>
    public void EraserText(int btn_id)
    {
        if (isWin == false)
        {
            POOL_Buttons[btn_id].GetComponent<ButtonCharBehaviour>().ShowButton();
        }
    }
    /// <summary>
    /// Fills the first empty ready box with its correct letter, taken from a ready button that
    /// holds that letter. It costs one diamond, which is added to the saved diamond use. The box is
    /// marked hinted before the button search, so if no ready button holds the letter the mark
    /// stays and nothing is charged.
    /// </summary>
    public void HintNextText()
    {
        int a = -1;
        string str = string.Empty;
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
            if (b.isReady && b.buttonId == -1)
            {
                b.SetBoxHint();
                a = i;
                str = b.question_value;
                break;
            }
        }
        for (int i = 0; i < POOL_Buttons.Length; i++)
        {
            ButtonCharBehaviour b = POOL_Buttons[i].GetComponent<ButtonCharBehaviour>();
            if (b.isReady && b.str_value == str)
            {
                POOL_Boxs[a].GetComponent<BoxBehaviour>().SetAnswerValue(str, i);
                b.HideButton();
                gameController.UpdateDiamond(-1);
                gameDatas.setCurrentDiamondUse(gameDatas.getCurrentDiamondUse() + 1);
                gameDatas.saveDatas();
                break;
            }
        }
        if (answerLength == questionLength)
        {
            CheckAnswer();
        }
    }

    /// <summary>
    /// Marks only the first filled box whose letter differs from the correct one, and charges one
    /// diamond for it. If no box is wrong, nothing is charged or saved.
    /// </summary>
    public void FindWrong()
    {
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
            if (b.buttonId != -1 && b.answer_value != b.question_value)
            {
                b.SetBoxWrong();
                gameController.UpdateDiamond(-1);
                gameDatas.setCurrentDiamondUse(gameDatas.getCurrentDiamondUse() + 1);
                gameDatas.saveDatas();
                break;
            }
        }
    }
    
    /// <summary>
    /// Reveals the whole answer for five diamonds, charged before any box is touched. Every pool
    /// box, ready or not, is marked hinted and given the first ready button holding its correct
    /// letter. A box with no matching button is marked but otherwise unchanged. It ends with
    /// CheckAnswer.
    /// </summary>
    public void ShowAll()
    {
        gameController.UpdateDiamond(-5);
        int a = -1;
        string str = string.Empty;
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
            b.SetBoxHint();
            a = i;
            str = b.question_value;
            for (int j = 0; j < POOL_Buttons.Length; j++)
            {
                ButtonCharBehaviour c = POOL_Buttons[j].GetComponent<ButtonCharBehaviour>();
                if (c.isReady && c.str_value == str)
                {
                    POOL_Boxs[a].GetComponent<BoxBehaviour>().SetAnswerValue(str, j);
                    c.HideButton();
                    break;
                }
            }
        }
        CheckAnswer();
    }
    
    /// <summary>
    /// Counts ready boxes whose answer matches the correct letter. Reaching questionLength is a
    /// win; any other count plays the fail feedback on every ready box.
    /// </summary>
    public void CheckAnswer()
    {
        right = 0;
        for (int i = 0; i < POOL_Boxs.Length; i++)
        {
            BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
            if (b.isReady && b.answer_value == b.question_value)
            {
                right += 1;
            }
        }

        if (right == questionLength)
        {
            // isWin starts the two-second delay in Update before ShowWin, and currentLayer 1
            // blocks the play controls in the meantime.
            isWin = true;
            currentLayer = 1;

            for (int i = 0; i < POOL_Boxs.Length; i++)
            {
                BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
                if (b.isReady)
                {
                    b.ActionWin();
                }
            }
            // Buttons are deactivated here and reactivated in DefineNextQuestion.
            for (int i = 0; i < POOL_Buttons.Length; i++)
            {
                POOL_Buttons[i].SetActive(false);
            }
            gameController.SoundWin();

            previousQues = questionId;

            // The status becomes diamond use + 1, so a solved question always has a status of at
            // least 1 and 0 still means unsolved. A solve without help stores 1; a solve with two
            // paid helps stores 3.
            gameDatas.setQuestionStatus (questionId, gameDatas.getCurrentDiamondUse () + 1);
			gameDatas.RemoveQuestion(questionId);
            // Clearing the current question makes ResetLayer open the select layer next time.
            gameDatas.setCurrentQuestion(-1);
            gameDatas.saveDatas();

            ShowContent();
            gameController.ShowInterstitialAd();
        }
        else
        {
            gameController.SoundFail();
            for (int i = 0; i < POOL_Boxs.Length; i++)
            {
                BoxBehaviour b = POOL_Boxs[i].GetComponent<BoxBehaviour>();
                if (b.isReady)
                {
                    b.ActionFail();
                }
            }
        }
    }

    /// <summary>
    /// Hands over to the finish layer once the win delay ends, and awards one diamond.
    /// </summary>
    public void ShowWin()
    {
        currentLayer = 1;
        HideObject();
        OBJ_Layer_Finish.SetActive(true);
        layerFinishBehaviour.isVideo = false;
        layerFinishBehaviour.currentLayer = 2;
        layerFinishBehaviour.RefreshLayer();
        OBJ_Layer_Finish.transform.position = Vector2.zero;
        gameController.UpdateDiamond(1);
    }

    public void Share()
    {
        gameController.FBScreenshot ();
    }

    /// <summary>
    /// Opens the confirm layer with code 4. The FindWrong and Hint taps in TouchOnButtons open it
    /// with codes 2 and 1.
    /// </summary>
    public void Skip()
    {
        HideObject();
        currentLayer = 1;
        OBJ_Layer_Confirm.SetActive(true);
        OBJ_Layer_Confirm.transform.position = Vector2.zero;
        layerConfirmBehaviour.currentLayer = 2;
        layerConfirmBehaviour.RefreshLayer(4);
    }
    

    public void BackToMenu()
    {
        OBJ_Layer_Menu.SetActive(true);
        gameController.ShowInterstitialAd();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows an interstitial on the 2nd, 5th, 8th and later returns (adshow % 3 == 2), and a banner
    /// otherwise.
    /// </summary>
    public void BackToKnowledge()
    {
        adshow += 1;
        OBJ_Layer_Knowledge.SetActive(true);
        if (adshow % 3 == 2)
        {
            gameController.ShowInterstitialAd();
        }
        else
        {
            gameController.ShowBannerAd();
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the get-diamond layer over this one, sets its backId to 1, and parks the boxes at x =
    /// 10.
    /// </summary>
    public void GetDiamonds()
    {
        gameController.ShowBannerAd();
        HideBoxs();
        HideObject();
        currentLayer = 1;
        OBJ_Layer_GetDiamond.SetActive (true);
        OBJ_Layer_GetDiamond.transform.position = Vector2.zero;
        layerGetDiamonBehaviour.currentLayer = 2;
        layerGetDiamonBehaviour.backId = 1;
    }

    //--------------------------------------------------------------------------------
    //
    // Private functions.
    //
    //--------------------------------------------------------------------------------
    private void TouchOnButtons (Vector2 touchPos) {
		// Normal play input, handled only when currentLayer is 0 and no win is pending.
		if (currentLayer == 0  &&
		    isWin == false)
        {
            // On press, the control under the pointer gets its pressed look.
            if (Input.GetMouseButtonDown(0))
            {
                if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Back.TouchButton();
                }
                if (COL2_BTN_Diamond == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Diamond.TouchButton();
                }
                if (COL2_BTN_FindWrong == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_FindWrong.TouchButton();
                }
                if (COL2_BTN_Hint == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Hint.TouchButton();
                }
                if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Next.TouchButton();
                }
                if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Previous.TouchButton();
                }
                if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Share.TouchButton();
                }
                if (COL2_BTN_Skip == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Skip.TouchButton();
                }
            }
            // While held, the control under the pointer stays pressed and all others are released,
            // so sliding off a control drops its pressed look.
            if (Input.GetMouseButton(0))
            {
                if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Back.TouchButton();
                }
                else
                {
                    buttonBehaviour_Back.ReleaseButton();
                }
                if (COL2_BTN_Diamond == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Diamond.TouchButton();
                }
                else
                {
                    buttonBehaviour_Diamond.ReleaseButton();
                }
                if (COL2_BTN_FindWrong == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_FindWrong.TouchButton();
                }
                else
                {
                    buttonBehaviour_FindWrong.ReleaseButton();
                }
                if (COL2_BTN_Hint == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Hint.TouchButton();
                }
                else
                {
                    buttonBehaviour_Hint.ReleaseButton();
                }
                if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Next.TouchButton();
                }
                else
                {
                    buttonBehaviour_Next.ReleaseButton();
                }
                if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Previous.TouchButton();
                }
                else
                {
                    buttonBehaviour_Previous.ReleaseButton();
                }
                if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Share.TouchButton();
                }
                else
                {
                    buttonBehaviour_Share.ReleaseButton();
                }
                if (COL2_BTN_Skip == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Skip.TouchButton();
                }
                else
                {
                    buttonBehaviour_Skip.ReleaseButton();
                }
            }
            // On release, every pressed look is reset first. Then only the control under the
            // pointer at release time acts.
            if (Input.GetMouseButtonUp(0))
            {
                buttonBehaviour_Back.ReleaseButton();
                buttonBehaviour_Diamond.ReleaseButton();
                buttonBehaviour_FindWrong.ReleaseButton();
                buttonBehaviour_Hint.ReleaseButton();
                buttonBehaviour_Next.ReleaseButton();
                buttonBehaviour_Previous.ReleaseButton();
                buttonBehaviour_Share.ReleaseButton();
                buttonBehaviour_Skip.ReleaseButton();

                if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos))
                {
                    if (isKnowledge)
                    {
                        BackToKnowledge();
                    }
                    else
                    {
                        BackToMenu();
                    }
                    // The diamond display is hidden on leaving, whichever layer comes back.
                    gameController.HideDiamond();
                }
                if (COL2_BTN_Diamond == Physics2D.OverlapPoint(touchPos))
                {
                    GetDiamonds();
                }
                // FindWrong and Hint do not act directly. They hide the picture, set currentLayer
                // 1 and open the confirm layer with codes 2 and 1.
                if (COL2_BTN_FindWrong == Physics2D.OverlapPoint(touchPos))
                {
                    HideObject();

                    currentLayer = 1;
                    OBJ_Layer_Confirm.SetActive(true);
                    OBJ_Layer_Confirm.transform.position = Vector2.zero;
                    layerConfirmBehaviour.currentLayer = 2;
                    layerConfirmBehaviour.RefreshLayer(2);
                }
                if (COL2_BTN_Hint == Physics2D.OverlapPoint(touchPos))
                {
                    HideObject();
                    currentLayer = 1;
                    OBJ_Layer_Confirm.SetActive(true);
                    OBJ_Layer_Confirm.transform.position = Vector2.zero;
                    layerConfirmBehaviour.currentLayer = 2;
                    layerConfirmBehaviour.RefreshLayer(1);
                }
                // Next and Previous move through the three pictures at no cost, staying within
                // 0..2.
                if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos))
                {
                    if (progress < 2)
                    {
                        progress += 1;
                        UpdateProgress();
                    }
                }
                if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos))
                {
                    if (progress > 0)
                    {
                        progress -= 1;
                        UpdateProgress();
                    }
                }
                if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos))
                {
                    Share();
                }
                if (COL2_BTN_Skip == Physics2D.OverlapPoint(touchPos))
                {
                    Skip();
                }

                // Tapping the picture background opens the enlarged view.
                if (COL2_OBJ_PicBack == Physics2D.OverlapPoint(touchPos))
                {
                    ShowPicture();
                }
            }
        }
        // This is a separate if, not an else. When a tap above switches to currentLayer 1, this
        // block also runs in the same frame. In layer 1 only Close is handled, with the same
        // press, hold and release pattern.
        if (currentLayer == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Close.TouchButton();
                }
            }
            if (Input.GetMouseButton(0))
            {
                if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos))
                {
                    buttonBehaviour_Close.TouchButton();
                }
                else
                {
                    buttonBehaviour_Close.ReleaseButton();
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                buttonBehaviour_Close.ReleaseButton();
                if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos))
                {
                    HidePicture();
                }
            }
        }
	}
}
