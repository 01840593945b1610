/*
 * Level-select panel that builds one SelectLevelCell per level when it starts, sets each cell's
 * state from the player's task progress, and scrolls the column of cells vertically by dragging.
 * Start picks a cell prefab and progress-bar offsets from the screen's aspect ratio before
 * FillLevel creates the cells, because each cell receives those offsets. The static Instance lets
 * other components reach the panel. Cells call FillLevel_Check back after a reward is claimed, and
 * OnEnable calls it again whenever the panel reopens. The count field records whether the first
 * fill has happened, which also tells cells whether to load their task data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Panel_SelectLevel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static Panel_SelectLevel Instance = null;

    public Image PanelBG;
    public SelectLevelCell cellLevelPrefab;
    public SelectLevelCell cell720Prefab;
    public SelectLevelCell cell960Prefab;

    /// <summary>
    /// Every created cell is parented here, and its local position is set after parenting.
    /// </summary>
    public Transform cellLevelPrefabParent_1;

    public int levelStart = 1;
    public int levelEnd = 14;

    public Transform RowBgTransform;

    public float DownPoint;
    public bool isDown;
    public bool IsDrag;

    /// <summary>
    /// X offsets for a cell's progress bar: youPstx when the task has a first-fish icon, zuoPstx
    /// when it does not.
    /// </summary>
    public int zuoPstx;
    public int youPstx;

    public float Width;
    float Height;

    private List<SelectLevelCell> levelList = new List<SelectLevelCell>();

    public UI_GameController UI_GameController = new UI_GameController();

    /// <summary>
    /// Number of completed FillLevel calls; it stays 0 until the first fill ends.
    /// </summary>
    public int count = 0;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        GetScreenSize();
        FillLevel();

        

       
        this.UI_GameController = global::UI_GameController.Instence;
    }

    private void OnEnable()
    {
        // Unity calls OnEnable before Start, so on the first activation count is 0 and the cells
        // do not yet exist. Later reopenings refresh the existing cells.
        if (count > 0)
        {
            FillLevel_Check();
        }
    }

    public void GetScreenSize()
    {
        Height = Screen.height;
        Width = Screen.width;

        // Height over width is rounded to one decimal, then cast to float so it compares equal to
        // 1.3f. For example, 1024x768 portrait gives 1.3 and the 960 cell, while 1920x1080 gives
        // 1.8 and falls to the default.
        float currentScale = (float)System.Math.Round((Height / Width), 1);
        Debug.Log(currentScale);

        // A ratio of exactly 2.0, such as 2160x1080, uses the same values as the default branch.
        if (currentScale == 2) //iphonex暂时取最大
        {
            cellLevelPrefab = cell720Prefab;

            youPstx = -170;
            zuoPstx = -200;
        }
        else if (currentScale == 1.3f)
        {
            cellLevelPrefab = cell960Prefab;
            youPstx = -280;
            zuoPstx = -310;
        }
        else
        {
            cellLevelPrefab = cell720Prefab;
            youPstx = -170;
            zuoPstx = -200;
        }
    }

    public void OnClick_BackMainPage()
    {
        SceneManager.LoadScene("Level_01");
    }

    public void FillLevel()
    {
        // Cells are numbered levelStart to levelEnd inclusive, which gives 14 cells with the
        // defaults.
        for (int i = levelStart; i <= levelEnd; i++)
        {
            SelectLevelCell _selectLevelCell = Instantiate<SelectLevelCell>(cellLevelPrefab);
            // SetLevelText runs while count is still 0, so each cell loads its task data here;
            // count only rises after the loop.
            _selectLevelCell.SetLevelText(this,i,zuoPstx,youPstx);
            _selectLevelCell.gameObject.SetActive(true);
            _selectLevelCell.transform.SetParent(cellLevelPrefabParent_1);
            _selectLevelCell.transform.localScale = Vector3.one;
            // Rows are 170 units apart, starting from y = 370: level 1 sits at 370, level 2 at
            // 200, level 14 at -1840.
            _selectLevelCell.transform.localPosition = new Vector3(0.0f, 380f-10 - ((i - 1) * 170), 0f);
            _selectLevelCell.name = string.Format("cell_{0}", i);

            levelList.Add(_selectLevelCell);


            // With F = GetFinishTaskId and G = GetTaskGot: levels below F are claimed; level F is
            // claimable when G is 0 and claimed otherwise; level F + 1 opens only once G is 1;
            // later levels stay locked. Example with F = 3 and G = 0: levels 1 and 2 are claimed,
            // 3 is claimable, and 4 onward are locked.
            if (i < PlayerAccountDB.GetFinishTaskId)
            {
                _selectLevelCell.On_FinishAndGot();
            }
            else if (i == PlayerAccountDB.GetFinishTaskId)
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    _selectLevelCell.On_Finish();
                }
                else
                {
                    _selectLevelCell.On_FinishAndGot();
                }

            }
            else if (i == PlayerAccountDB.GetFinishTaskId + 1)
            {
                if(PlayerAccountDB.GetTaskGot == 0)
                {
                    _selectLevelCell.On_Close();
                }
                else
                {
                    _selectLevelCell.On_Open();
                }
                
            }
            else
            {
                _selectLevelCell.On_Close();
            }


        }
        count++;
    }

    public void FillLevel_Check()
    {
        // Recomputes the same states as FillLevel, treating list slot i as level i + 1, which
        // matches the built cells only when levelStart is 1.
        for (int i = 0; i < levelList.Count; i++)
        {
            SelectLevelCell _selectLevelCell = levelList[i];
            // count is above 0 by now, so SetLevelText keeps each cell's cached task data and only
            // reapplies text, icons and offsets.
            _selectLevelCell.SetLevelText(this, i + 1,zuoPstx,youPstx);

            if ((i + 1) < PlayerAccountDB.GetFinishTaskId)
            {
                _selectLevelCell.On_FinishAndGot();
            }
            else if ((i + 1) == PlayerAccountDB.GetFinishTaskId)
            {
                if (PlayerAccountDB.GetTaskGot == 0)
                {
                    _selectLevelCell.On_Finish();
                    
                }else
                {
                    _selectLevelCell.On_FinishAndGot();
                   
                }
                
            }
            else if ((i + 1) == PlayerAccountDB.GetFinishTaskId + 1)
            {
                if(PlayerAccountDB.GetTaskGot == 0)
                {
                    _selectLevelCell.On_Close();
                }
                else
                {
                    _selectLevelCell.On_Open();
                }
                
            }
            else
            {
                _selectLevelCell.On_Close();
            }
           
        }
    }

    private void DeleteAll()
    {
        for (int i = 0; i < levelList.Count; i++)
        {
            SelectLevelCell _selectLevelCell = levelList[i];
            if (_selectLevelCell != null)
            {
                Destroy(_selectLevelCell.gameObject);
            }
        }
    }

    void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
    {
        // Stores the pointer's screen y so OnDrag can measure movement from it.
        DownPoint = Input.mousePosition.y;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        float deltaY = Input.mousePosition.y - DownPoint;
        // A delta of zero counts as moving down.
        if (deltaY > 0)
        {
            isDown = false;
        }
        else
        {
            isDown = true;
        }

        float posY = RowBgTransform.localPosition.y + deltaY;
        // Keeps the row background from going below y = 0.
        if (posY <= 0)
        {
            posY = 0;
        }

        // Lerp moves only a fraction 30 * deltaTime of the way to the target, which is half at 60
        // frames per second. Vector3.Lerp clamps the fraction to 1, so at 30 frames per second or
        // slower it covers the full distance.
        RowBgTransform.localPosition = Vector3.Lerp(RowBgTransform.localPosition, new Vector3(RowBgTransform.localPosition.x, posY, RowBgTransform.localPosition.z), 30 * Time.deltaTime);
        // Resetting DownPoint on each event makes deltaY the movement since the previous drag
        // event, not since the drag began.
        DownPoint = Input.mousePosition.y;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void ClickReturn()
    {
        // Uses the controller taken from UI_GameController.Instence in Start, so this must not run
        // before Start.
        UI_GameController.m_TXYuPiao.SetActive(true);
        UI_GameController.m_MainBgObj.SetActive(true);

        VoiceContorller.Instence.PlayDianjiBtn();
        // Hiding the panel means the next activation goes through OnEnable and FillLevel_Check.
        this.gameObject.SetActive(false);
    }
}
