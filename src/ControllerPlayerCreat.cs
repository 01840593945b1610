/*
 * Spawns the player character model under this object at startup, choosing a prefab and id from
 * PlayerAccountDB, then passes the new transform and id to a UI controller. The static Instence
 * lets other code call CreatPlayer again to swap the model.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerPlayerCreat : MonoBehaviour
{
    public static ControllerPlayerCreat Instence=null;
    public UI_GameController UI_GameController;
    public GameObject m_NvPlayerPrefab;
    public GameObject m_NanPlayerPrefab;
    public GameObject m_ChriManPlayerPrefab;

    public GameObject m_CurrentPlayerPrefab;

    GameObject m_PlayerObj;
    int id = 50;

    // Use this for initialization
    void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        CreatPlayer();//创建角色
    }
    public void CreatPlayer()
    {
        // With GetcurrentPlayerPst at 0, the stored id picks the prefab: 50 and 51 map directly,
        // and any other id gives the third prefab with id 52. Any other Pst falls back to 50.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            if (PlayerAccountDB.GetCurrentPlayerId == 50)
            {
                id = 50;
                m_CurrentPlayerPrefab = m_NvPlayerPrefab;
            }
            else if (PlayerAccountDB.GetCurrentPlayerId == 51)
            {
                m_CurrentPlayerPrefab = m_NanPlayerPrefab;
                id = 51;
            }
            else
            {
                m_CurrentPlayerPrefab = m_ChriManPlayerPrefab;
                id = 52;
            }
        }
        else
        {
            id = 50;
            m_CurrentPlayerPrefab = m_NvPlayerPrefab;
        }
        // Removes the previous model so repeated calls keep only one.
        Destroy(m_PlayerObj);
        m_PlayerObj = Instantiate(m_CurrentPlayerPrefab);
        m_PlayerObj.gameObject.SetActive(true);
        m_PlayerObj.transform.SetParent(transform);
        m_PlayerObj.transform.localPosition = Vector3.zero;
        m_PlayerObj.transform.localScale = Vector3.one;
        // Pst 0 uses the inspector-assigned controller; any other value uses the new-map
        // controller singleton.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            UI_GameController.ShowFishRodPlayer(m_PlayerObj.transform, id);
        }
        else
        {
            UI_GameController_NewMap.Instence.ShowFishRodPlayer(m_PlayerObj.transform, id);
        }
    }
}
