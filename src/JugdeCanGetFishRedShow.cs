/*
 * Lights the per-character red dots held in AllRedList. RemoveOwnId deletes owned ids from
 * FishIdList, and JugdeCondition activates the matching dot for every remaining id that passes the
 * completion test. Dots are only switched on here, never off. Awake stores the instance in
 * Instence.
 */
using System.Collections.Generic;
using UnityEngine;

public class JugdeCanGetFishRedShow : MonoBehaviour
{
    public static JugdeCanGetFishRedShow Instence = null;
    public int FinishCount;
    public int NeedFinishCount;
    public List<int> FishIdList = new List<int>();
    public List<int> OwnFishList = new List<int>();
    public List<GameObject> AllRedList = new List<GameObject>();
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();

    void Start()
    {
        LoadCanGetList();
        RemoveOwnId();       
    }

    //要获取方块除去Id
    public void RemoveOwnId()
    {
        LoadCanGetList();
        OwnFishList = OwnFisnIdDB.Instance.GetDict();


        for (int i = 0; i < OwnFishList.Count; i++)
        {
            FishIdList.Remove(OwnFishList[i]);
        }

        
        JugdeCondition();

    }



    //获取角色条件
    public void JugdeCondition()
    {
        for (int i = 0; i < FishIdList.Count; i++)
        {
            configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishIdList[i]);
            JugdeEnum();

            // For example, id 7 lights element 6 and id 203 lights element 52. An id that maps
            // outside AllRedList throws ArgumentOutOfRangeException.
            if (FinishCount >= NeedFinishCount)
            {

                // Id 1 maps to element 0; ids past 200 follow the 50 common fish, as the album's
                // cells do.
                AllRedList[FishIdList[i] > 200 ? FishIdList[i] - 151 : FishIdList[i] - 1].SetActive(true);
            }
        }



    }

    void JugdeEnum()
    {
       
    }

    private void Awake()
    {
        Instence = this;
    }

    public void LoadCanGetList()
    {
        for(int i = 0; i < AllRedList.Count; i++)
        {
        }
    }
}
