/*
 * Runs the fishing hook during a cast. When the hook's trigger meets a fish, OnTriggerEnter2D
 * stores that fish's sprite, value and prefab in fields, then calls CreatCoin and CreatPict, which
 * read those fields, so they must run after the fields are set. It also credits coins and fish ids
 * to whichever UI controller matches the player's current map, and ends the cast through
 * CapchFishFinish once the summed grid count reaches the net's capacity. A boss catch starts a tap
 * fight in Update instead: taps lower sliderNumber, each frame heals it, and a countdown decides
 * win or loss. OnEnable resets the per-cast state and restarts a repeating cull of the fish
 * colliders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gou : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so other scripts reach the most recently awakened hook through this
    /// field.
    /// </summary>
    static public Gou Instence = null;

    /// <summary>
    /// Sum of GridNum over the objects caught this cast, with one taken off for a boss; the cast
    /// ends when it reaches currentCnaNetCount.
    /// </summary>
    public int count;

    public BoxCollider2D m_GouBoxCollider;
    public GameObject m_CoinPrefab;
    public GameObject m_SpecialFishCoinPrefab;
    public GameObject m_BestFishCoinPrefab;
    public GameObject currentCoinPrefab;

    public Transform m_uiPanel;

    public GameObject m_imagePrefab;
    public bool isNotBox;
    public Sprite m_spr;
    /// <summary>
    /// Valuable of the latest catch. CreatCoin reads it for the "+$" popup, so it has to be set
    /// before CreatCoin runs.
    /// </summary>
    private int FishValue;
    private int FishRate;
    public List<Transform> PicturePstList = new List<Transform>();
    /// <summary>
    /// Set from CheckIsNewFish for general fish only. The next CreatCoin for a general or special
    /// fish copies it to the popup and clears it.
    /// </summary>
    private bool isNew;
    private Vector3 screenPoint;
    public Transform m_Point;
    public RopePointBase m_firstRp1;
    public Transform pointPansent;
    public SpRopePoint m_PointPrefab;

    private GameConTask m_GameConTask = new GameConTask();
    private ControllerDayTask m_ControllerDayTask;

    /// <summary>
    /// Fish colliders that updateFish manages: each is enabled only while it is within 1 unit of
    /// the hook vertically.
    /// </summary>
    public List<Collider2D> m_ControllerCreatFishAllFishList = new List<Collider2D>();
    public List<GameObject> TX_TuoWeiList = new List<GameObject>();
    /// <summary>
    /// Count of special fish caught this cast, capped at 8; SetSpecailTxShow turns on that many
    /// icons.
    /// </summary>
    private int SpecailCount;

    public Image m_GouImage;
    public Sprite m_GoldSprite;

    public List<Transform> FishTransformList = new List<Transform>();
    public List<Transform> PointTransformList = new List<Transform>();

    /// <summary>
    /// 0 means no boss fight, 1 means a fight is under way, and 2 means the boss was won. Any value
    /// other than 0 makes OnTriggerEnter2D ignore new contacts until OnEnable resets it.
    /// </summary>
    public int m_isCatchBoss = 0;

    public GameObject m_bossPanelObj;

    public Button m_ClickTapBtn;

    public Slider m_bossBloodSlider;

    public GameObject m_hintClickDownBossObj;

    /// <summary>
    /// Boss health on a 0 to 100 scale; the slider shows it divided by 100.
    /// </summary>
    private float sliderNumber;

    public Transform m_fishPasentTransform;
    private GameObject m_bossFishPictureObj;

    public List<Sprite> m_bossSpriteList = new List<Sprite>();

    public int currentBossId = 701;

    /// <summary>
    /// Heal added per frame during a fight; LoadCurrentBossDB replaces this default.
    /// </summary>
    private float addNumber = 0.001f;

    private float downNumber = 5f;

    private float downTimer = 10f;

    /// <summary>
    /// Net capacity read when the hook is enabled; it does not change during the cast.
    /// </summary>
    private int currentCnaNetCount;

    /// <summary>
    /// Value of GetClickDownBoss when the tap hint was shown. The tap handler only calls
    /// SetClickDownBoss while the stored value still equals this one.
    /// </summary>
    private int currentBossShowCount;

    void Awake() {
        Instence = this;
    }
    void OnEnable() {
        count = 0;
        if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
            UI_GameController.Instence.CurrentCoinNumber = 0;
        } else {
            UI_GameController_NewMap.Instence.CurrentCoinNumber = 0;
        }
        // Removes the rope points left over from the previous cast before any new catch adds to
        // the list.
        DeatoryPoint();
        LoadCurrentBossDB();
        SpecailCount = 0;
        SetSpecailTxShow();
        m_bossPanelObj.SetActive(false);
        if (PlayerAccountDB.GetHaveGold == 1) {
            m_GouImage.sprite = m_GoldSprite;
        }

        // Both repeats are cancelled before one is started, so enabling the hook several times
        // never leaves two culling loops running.
        CancelInvoke("updateFish");
        CancelInvoke("updateFish_NewMap");
        if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
            InvokeRepeating("updateFish", 0.5f, 0.01f);
            currentCnaNetCount = BgMove.Instence.canNetFish;
        } else {
            InvokeRepeating("updateFish_NewMap", 0.5f, 0.01f);
            currentCnaNetCount = BgMove_NewMap.Instence.canNetFish;
        }
    }

    void Start() {
        m_GouBoxCollider = GetComponent<BoxCollider2D>();
        m_GameConTask = GameConTask.Instence;
        m_ControllerDayTask = ControllerDayTask.Instence;

        m_ClickTapBtn.onClick.AddListener(ClickTapCapchBossBtn);
    }
    private void DeatoryPoint() {
        for (int i = 0; i < PointTransformList.Count; i++) {
            Destroy(PointTransformList[i].gameObject);
        }
        PointTransformList.Clear();
    }

    /// <summary>
    /// Works only while BgMove reports isBack. The first pass drops destroyed entries. The second
    /// pass handles each fish by its height relative to the hook: with the hook at y 2, a fish at y
    /// 2.6 (difference 0.6) gets its collider on, and a fish at y -6.5 (difference -8.5, below -8)
    /// is removed from the list and destroyed.
    /// </summary>
    private void updateFish() {
        if (BgMove.Instence != null) {
            if (BgMove.Instence.isBack) {
                for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++) {
                    if (m_ControllerCreatFishAllFishList[i] == null) {
                        m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);

                    }
                }

                for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++) {
                    if (m_ControllerCreatFishAllFishList[i] == null) {
                        m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                        // A null found in the second pass ends this call early; the next repeat
                        // picks up the remaining fish.
                        return;
                    }
                    Collider2D fishTemp = m_ControllerCreatFishAllFishList[i];
                    screenPoint = fishTemp.transform.position;
                    if (Mathf.Abs(screenPoint.y - transform.position.y) < 1f) {
                        fishTemp.enabled = true;
                    } else {
                        fishTemp.enabled = false;
                    }
                    if (screenPoint.y - transform.position.y < -8) {
                        m_ControllerCreatFishAllFishList.Remove(fishTemp);
                        Destroy(fishTemp.gameObject);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same culling as updateFish, but driven by the new-map background.
    /// </summary>
    private void updateFish_NewMap() {
        if (BgMove_NewMap.Instence != null) {
            if (BgMove_NewMap.Instence.isBack) {
                for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++) {
                    if (m_ControllerCreatFishAllFishList[i] == null) {
                        m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);

                    }
                }

                for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++) {
                    if (m_ControllerCreatFishAllFishList[i] == null) {
                        m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                        return;
                    }
                    Collider2D fishTemp = m_ControllerCreatFishAllFishList[i];
                    screenPoint = fishTemp.transform.position;
                    if (Mathf.Abs(screenPoint.y - transform.position.y) < 1f) {
                        fishTemp.enabled = true;
                    } else {
                        fishTemp.enabled = false;
                    }
                    if (screenPoint.y - transform.position.y < -8) {
                        m_ControllerCreatFishAllFishList.Remove(fishTemp);
                        Destroy(fishTemp.gameObject);
                    }
                }
            }
        }
    }

    //载入BossDB
    private void LoadCurrentBossDB() {
        // Per-boss tuning. Health starts full at 100, and the countdown comes from
        // ControllableTime. The per-frame heal is RestoreBloodNum spread over 30 frames. The
        // damage per tap is DownBloodNum plus 0.2 for each upgrade level above 1, so DownBloodNum
        // 5 at level 3 gives 5.4.
        currentBossId = PlayerAccountDB.GetcurrentBossId;
        BossInfo bossInfo = LoadGameConfigDB.Instance.GetBossInfo(currentBossId);
        m_isCatchBoss = 0;
        sliderNumber = 100;
        downTimer = bossInfo.ControllableTime;
        addNumber = bossInfo.RestoreBloodNum / 30f;
        downNumber = bossInfo.DownBloodNum + (PlayerAccountDB_NewMap.GetBossDownBloodLevel - 1) * 0.2f;
    }

    void Update() {
        // Points every caught fish picture along the line from m_Point to the hook, so the
        // pictures hang in line with the rope.
        Vector3 vecTemp = transform.position - m_Point.position;
        vecTemp.Normalize();
        for (int i = 0; i < FishTransformList.Count; i++) {
            FishTransformList[i].up = vecTemp;
        }


        if (m_isCatchBoss == 1) {
            m_bossPanelObj.SetActive(true);
            // The countdown and healing only run once GetClickDownBoss is above zero; until then
            // the fight panel shows but nothing moves.
            if (PlayerAccountDB.GetClickDownBoss > 0) {
                downTimer -= Time.deltaTime;
                m_bossBloodSlider.value = sliderNumber / 100;
                // Loss: the time ran out with health left. The state returns to 0 so later
                // contacts count again, and the boss picture goes back under the fish parent.
                if (downTimer < 0 && sliderNumber > 0) {
                    m_isCatchBoss = 0;
                    SetBossPicturePst();
                    VoiceContorller.Instence.PlayBossFail();
                    if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                        BgMove.Instence.IsReturnCenter = false;
                    } else {
                        BgMove_NewMap.Instence.IsReturnCenter = false;
                    }
                } else if (sliderNumber <= 0) {
                    // Win: the state becomes 2 so no further contact is processed, and
                    // CapchFishFinish ends the cast.
                    m_isCatchBoss = 2;
                    CapchFishFinish();
                    VoiceContorller.Instence.PlayBossSuccess();

                    if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                        BgMove.Instence.IsReturnCenter = false;
                        AchiveTaskSaveDB.SetBossCount(1);
                    } else {
                        BgMove_NewMap.Instence.IsReturnCenter = false;
                        AchiveTaskSaveDB_NewMap.SetBossCount_NewMap(1);
                    }
                }
                // The boss heals after the checks, so a tap that takes it to 0 wins.
                SliderAddValue();
            }
        } else {
            m_bossPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Relies on m_bossFishPictureObj, which CreatPict sets when the boss is caught.
    /// </summary>
    private void SetBossPicturePst() {
        m_bossFishPictureObj.transform.SetParent(m_fishPasentTransform);
    }

    public void SetBoxCollider(bool isTrue) {
        if (isTrue) {
            m_GouBoxCollider.enabled = true;
        } else {
            m_GouBoxCollider.enabled = false;
        }
    }
    /// <summary>
    /// Picks the coin prefab by fish kind: rare fish get the best coin and special fish the special
    /// coin. Every other kind gets the base coin and no text. The popup goes under m_uiPanel at the
    /// fish's local x and y 0.
    /// </summary>
    public void CreatCoin(Transform tra, FishEnum fishEnum) {
        currentCoinPrefab = m_CoinPrefab;
        if (fishEnum == FishEnum.RareFish) {
            currentCoinPrefab = m_BestFishCoinPrefab;
        } else if (fishEnum == FishEnum.SpecailFish) {
            currentCoinPrefab = m_SpecialFishCoinPrefab;
        } else {
            currentCoinPrefab = m_CoinPrefab;
        }
        GameObject coinObj = Instantiate(currentCoinPrefab, tra.position, Quaternion.identity);

        if (fishEnum == FishEnum.GeneralFish || fishEnum == FishEnum.SpecailFish) {
            coinObj.GetComponent<ChangeImageToNum>().damage = "+$" + FishValue.ToString();
            coinObj.GetComponent<ChangeImageToNum>().isNew = isNew;
            isNew = false;
        } else if (fishEnum == FishEnum.RareFish) {
            // Matches the 15 that OnTriggerEnter2D adds to CurrentAddRate for a rare fish.
            coinObj.GetComponent<ChangeImageToNum>().damage = "+15%";
        }
        coinObj.transform.SetParent(m_uiPanel);
        coinObj.transform.localScale = Vector3.one;
        coinObj.transform.localPosition = new Vector3(tra.localPosition.x, 0, 0);
    }

    void CreatPict(FishEnum fishEnum) {
        // Random.Range with int bounds excludes the maximum, so pst indexes PicturePstList from 0
        // to Count - 1.
        int pst = Random.Range(0, PicturePstList.Count);
        GameObject fishImageObj = Instantiate(m_imagePrefab, transform.position, Quaternion.identity);
        // Uses m_spr, which OnTriggerEnter2D has just set; for a boss it holds the sprite from
        // m_bossSpriteList.
        fishImageObj.transform.GetChild(0).GetComponent<Image>().sprite = m_spr;
        fishImageObj.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        fishImageObj.transform.SetParent(PicturePstList[pst]);

        fishImageObj.transform.localPosition = Vector3.zero;
        fishImageObj.transform.localScale = Vector3.one;
        // An integer from 0 to 9, used as the rope point's local height.
        int randomY = Random.Range(0, 10);

        // Every kind except the boss gets a rope point, which is linked to the picture and tracked
        // in PointTransformList for the next OnEnable.
        if (fishEnum != FishEnum.BossFish) {
            SpRopePoint pointObj = Instantiate(m_PointPrefab);
            pointObj.transform.SetParent(pointPansent);
            pointObj.transform.localPosition = new Vector3(0, randomY, 0);
            pointObj.transform.localScale = Vector3.one;
            pointObj.gameObject.SetActive(true);
            pointObj.m_firstRp1 = m_firstRp1;
            fishImageObj.GetComponent<FishPictureSet>().SetTran(this.transform, pointObj.transform);
            PointTransformList.Add(pointObj.transform);
        }

        if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
            UI_GameController.Instence.FishPicListObj.Add(fishImageObj);
        } else {
            UI_GameController_NewMap.Instence.FishPicListObj.Add(fishImageObj);
        }

        if (fishEnum == FishEnum.SpecailFish) {
            SpecailCount++;
            // Caps the count at 8, the largest number of icons SetSpecailTxShow turns on here.
            if (SpecailCount >= 8) {
                SpecailCount = 8;
            }
            SetSpecailTxShow();
        }

        if (fishEnum == FishEnum.BossFish) {
            m_bossFishPictureObj = fishImageObj;
        }
    }

    /// <summary>
    /// 设置财神鱼图标显示
    /// </summary>
    private void SetSpecailTxShow() {
        // Turns on the first SpecailCount icons and turns off the rest; with 3, indices 0 to 2
        // show.
        for (int i = 0; i < TX_TuoWeiList.Count; i++) {
            if (i < SpecailCount) {
                TX_TuoWeiList[i].SetActive(true);
            } else {
                TX_TuoWeiList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Camera-tagged colliders are skipped, and nothing is caught during or after a boss fight.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.tag == "MainCamera") {
            return;
        }

        if (m_isCatchBoss != 0) {
            return;
        }

        if (coll.gameObject.GetComponent<FishData>() != null) {
            FishData fishData = coll.gameObject.GetComponent<FishData>();
            // These fields carry the catch into CreatCoin and CreatPict below.
            count += fishData.GridNum;
            m_spr = fishData.m_Sprite;
            FishValue = fishData.Valuable;
            FishRate = fishData.AdditionProp;
            m_imagePrefab = fishData.Fishprefab;
            if (fishData.m_FishEnum == FishEnum.RareFish) {
                VoiceContorller.Instence.PlayXiYouYu();
                if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
					UI_GameController.Instence.CurrentAddRate += 15;
					UI_GameController.Instence.RateFishList.Add (fishData.FishId);
                } else {
                    UI_GameController_NewMap.Instence.CurrentAddRate += 15;
                    UI_GameController_NewMap.Instence.RateFishList.Add(fishData.FishId);
                }
                CreatCoin(coll.transform, fishData.m_FishEnum);

            } else if (fishData.m_FishEnum == FishEnum.SpecailFish) {
                VoiceContorller.Instence.PlayTeShuYu();
                CreatCoin(coll.transform, fishData.m_FishEnum);
                if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                    UI_GameController.Instence.CurrentCoinNumber += FishValue;
                    UI_GameController.Instence.FishList.Add(fishData.FishId);
                } else {
                    UI_GameController_NewMap.Instence.CurrentCoinNumber += FishValue;
                    UI_GameController_NewMap.Instence.FishList.Add(fishData.FishId);
                }
            } else if (fishData.m_FishEnum == FishEnum.GeneralFish) {
				VoiceContorller.Instence.PlayPuTongYu ();
                if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                    UI_GameController.Instence.CurrentCoinNumber += FishValue;
                    UI_GameController.Instence.FishList.Add(fishData.FishId);
                    isNew = UI_GameController.Instence.CheckIsNewFish(fishData.FishId);
                } else {
                    UI_GameController_NewMap.Instence.CurrentCoinNumber += FishValue;
                    UI_GameController_NewMap.Instence.FishList.Add(fishData.FishId);
                    isNew = UI_GameController_NewMap.Instence.CheckIsNewFish(fishData.FishId);
                }
                CreatCoin(coll.transform, fishData.m_FishEnum);
            } else if (fishData.m_FishEnum == FishEnum.BaoXiang) {
                VoiceContorller.Instence.PlayXiYouYu();
            } else if (fishData.m_FishEnum == FishEnum.Obstacle) {
                VoiceContorller.Instence.PlayLaJi();
            } else if (fishData.m_FishEnum == FishEnum.ChristmasFish) {
                VoiceContorller.Instence.PlayTeShuYu();
                // Fish ids from 501 up map to slots from 0 up in the event save.
                LimitActivitySaveDB.SetListCount(fishData.FishId - 501);
            } else if (fishData.m_FishEnum == FishEnum.UnlockMapFish) {
                VoiceContorller.Instence.PlayTeShuYu();
                // Fish ids from 601 up map to slots from 0 up in the map-unlock save.
                UnlockNewMapSaveDB.SetListCount(fishData.FishId - 601);
            } else if (fishData.m_FishEnum == FishEnum.BossFish) {
                VoiceContorller.Instence.PlayTeShuYu();
                m_isCatchBoss = 1;
                currentBossId = fishData.FishId;
                // Boss ids start at 701, so id 702 takes sprite index 1.
                m_spr =m_bossSpriteList[currentBossId-701];
                // Together with the GridNum added above, a boss changes count by GridNum - 1.
                count--;
                // The tap hint shows while GetClickDownBoss is below 3, and its value is recorded
                // for the tap handler.
                if (PlayerAccountDB.GetClickDownBoss < 3) {
                    m_hintClickDownBossObj.SetActive(true);
                    currentBossShowCount = PlayerAccountDB.GetClickDownBoss;
                } else {
                    m_hintClickDownBossObj.SetActive(false);
                }
            }
            if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                UI_GameController.Instence.ShowFishTest(count);
            } else {
                UI_GameController_NewMap.Instence.ShowFishTest(count);
            }

            // Runs after the kind-specific branch, so the boss sprite chosen there is the one
            // used.
            CreatPict(fishData.m_FishEnum);

            // A treasure box ends the cast at once and records that a box is held.
            if (fishData.m_FishEnum == FishEnum.BaoXiang) {
                CapchFishFinish();
                PlayerAccountDB.SetHaveBox(1);
            }
            // A boss never ends the cast through count; Update ends it when the fight is won.
            if (fishData.m_FishEnum == FishEnum.BossFish) {

            } else if (count >= currentCnaNetCount) {
                CapchFishFinish();
            }
            CheckTask(fishData);
            CheckDayTask(fishData);
            // These kinds are deactivated rather than destroyed, which leaves their objects in the
            // scene.
            if (fishData.m_FishEnum == FishEnum.BaoXiang ||
                fishData.m_FishEnum == FishEnum.ChristmasFish ||
                fishData.m_FishEnum == FishEnum.UnlockMapFish ||
                fishData.m_FishEnum == FishEnum.BossFish) {
                coll.gameObject.SetActive(false);
            } else {
                Destroy(coll.gameObject);
            }

        }
    }

    /// <summary>
    /// Slider加值
    /// </summary>
    private void SliderAddValue() {
        // Called every frame of an active fight, after the win and loss checks. Health never goes
        // above 100; with RestoreBloodNum 3 it heals 0.1 per frame.
        sliderNumber += addNumber;
        if (sliderNumber > 100) {
            sliderNumber = 100;
        }

    }

    /// <summary>
    /// 抓取完一份鱼
    /// </summary>
    private void CapchFishFinish() {
        // Turning off the hook collider stops further OnTriggerEnter2D calls. The background then
        // speeds up, stops, and no longer accepts drag input.
        SetBoxCollider(false);
        if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
            BgMove.Instence.IsAddSpeed = true;
            BgMove.Instence.SetStopBgMove();
            BgMove.Instence.IsCanControllerDrag = false;
        } else {
            BgMove_NewMap.Instence.IsAddSpeed = true;
            BgMove_NewMap.Instence.SetStopBgMove();
            BgMove_NewMap.Instence.IsCanControllerDrag = false;
        }
    }

    /// <summary>
    /// 如果有任务类型，检测任务的完成情况
    /// </summary>
    private void CheckTask(FishData fishData) {
        // Updates the progress that matches the current task type, then asks the task to
        // re-evaluate its rate.
        if (m_GameConTask.m_TaskEnum == TaskEnum.OneGeneralCount) {
            if (fishData.m_FishEnum != FishEnum.Obstacle) {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.SingleFishAllCount) {
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID) {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.DoubleFishAllCount) {
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID) {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            } else if (fishData.FishId == m_GameConTask.SecondNeedFinishTaskID) {
                m_GameConTask.CurrentSecondTaskFinishCount += 1;
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.FishTypeDifferentCount) {
            // Records each fish id only once, so the list's size is the number of distinct kinds
            // caught.
            if (!m_GameConTask.AllFishIdDiffice.Contains(fishData.FishId)) {
                m_GameConTask.AllFishIdDiffice.Add(fishData.FishId);
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.RubbishCount) {
            if (fishData.m_FishEnum == FishEnum.Obstacle) {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.SpecailFishCount) {
            if (fishData.m_FishEnum == FishEnum.SpecailFish) {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        } else if (m_GameConTask.m_TaskEnum == TaskEnum.xTimerNotFish) {
            if (fishData.m_FishEnum != FishEnum.Obstacle) {
                // Setting timer to -1 stops it from firing twice in one cast.
                if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                    // The task is completed only if the timer has passed the required count when
                    // the first non-obstacle object is caught.
                    if (BgMove.Instence.timer > m_GameConTask.FristNeedFinishTaskCount) {
                        Debug.Log(BgMove.Instence.timer + "/////");
                        m_GameConTask.CurrentFirstTaskFinishCount = m_GameConTask.FristNeedFinishTaskCount;
                        BgMove.Instence.timer = -1;
                    }
                } else if (BgMove_NewMap.Instence.timer > m_GameConTask.FristNeedFinishTaskCount) {
                    m_GameConTask.CurrentFirstTaskFinishCount = m_GameConTask.FristNeedFinishTaskCount;
                    BgMove_NewMap.Instence.timer = -1;
                }
            }
        }

        m_GameConTask.CheckTaskRate();
    }

    private void CheckDayTask(FishData fishData) {
        // The special-fish day task advances only when that task type is active today.
        if (m_ControllerDayTask.DayTaskTypeList.Contains(e_taskType.GetSpecailFish)) {
            if (fishData.m_FishEnum == FishEnum.SpecailFish) {
                m_ControllerDayTask.CheckDayTaskFinishCount(1, e_taskType.GetSpecailFish);
            }
        }
        // Boxes and obstacles do not count as fish for achievements; obstacles are counted as
        // rubbish instead.
        if (fishData.m_FishEnum != FishEnum.BaoXiang && fishData.m_FishEnum != FishEnum.Obstacle) {
            if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                AchiveTaskSaveDB.SetAchieveAllFishCount(1);
                if (fishData.m_FishEnum == FishEnum.SpecailFish) {
                    AchiveTaskSaveDB.SetAchieveAllSpecailFishCount(1);
                }
            } else {
                AchiveTaskSaveDB_NewMap.SetAchieveAllFishCount_NewMap(1);
                if (fishData.m_FishEnum == FishEnum.SpecailFish) {
                    AchiveTaskSaveDB_NewMap.SetAchieveAllSpecailFishCount_NewMap(1);
                }
            }
        } else if (fishData.m_FishEnum == FishEnum.Obstacle) {
            if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                AchiveTaskSaveDB.SetAllRubbish(1);
            } else {
                AchiveTaskSaveDB_NewMap.SetAllRubbish_NewMap(1);
            }
        }
    }

    private void ClickTapCapchBossBtn() {
        VoiceContorller.Instence.PlayBossBloodDown();
        // The hint is hidden on the first tap. SetClickDownBoss is called only while the stored
        // count still equals the value recorded when the hint appeared.
        if (PlayerAccountDB.GetClickDownBoss < 3) {
            if (currentBossShowCount == PlayerAccountDB.GetClickDownBoss) {
                PlayerAccountDB.SetClickDownBoss(1);
            }
            m_hintClickDownBossObj.SetActive(false);
        }
        // Each tap lowers health by downNumber, never below 0. Update then sees 0 and declares the
        // win.
        sliderNumber -= downNumber;
        if (sliderNumber < 0) {
            sliderNumber = 0;
        }
    }
}
