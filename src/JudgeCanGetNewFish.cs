/*
 * Decides whether RedObj, a badge for characters the player could now unlock, should show.
 * RemoveOwnId deletes every id OwnFisnIdDB reports as owned from FishIdList. JugdeCondition then
 * loads each remaining id's config and counts the ids that pass the FinishCount/NeedFinishCount
 * test. It saves the growing list through CanGetFishDB and shows RedObj when the count is above
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///判断当前可获取新角色
/// </summary>
public class JudgeCanGetNewFish : MonoBehaviour
{
    public int CanGetCount;
    public int FinishCount;
    public int NeedFinishCount;
    public List<int> FishIdList = new List<int>();
    public List<int> OwnFishList = new List<int>();
    public List<int> CanGetFishList = new List<int>();
    public GameObject RedObj;
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();

    void Start()
    {
        RemoveOwnId();
        // Runs after RemoveOwnId has already passed the list to CanGetFishDB, so only this
        // component's own list is emptied.
        CanGetFishList.Clear();
    }

    //要获取方块除去Id
    public void RemoveOwnId()
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();


        for (int i = 0; i < OwnFishList.Count; i++)
        {
            // List.Remove drops only the first match and ignores ids not present; the leading 0
            // from GetDict removes a 0 only if FishIdList has one.
            FishIdList.Remove(OwnFishList[i]);
        }

        RedObj.SetActive(false);
        JugdeCondition();

    }

    //获取角色条件
    public void JugdeCondition()
    {
        for (int i = 0; i < FishIdList.Count; i++)
        {
            configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishIdList[i]);
            JugdeEnum();

            // CanGetCount is not reset in this method, so calling it again adds to the previous
            // total.
            if (FinishCount >= NeedFinishCount)
            {
                CanGetCount++;
                CanGetFishList.Add(FishIdList[i]);
                // Saved inside the loop, once per passing id, each time with the ids collected so
                // far.
                CanGetFishDB.Instance.SaveId(CanGetFishList);
            }
        }

        if (CanGetCount > 0)
        {
            RedObj.SetActive(true);
        }
        else
        {
            RedObj.SetActive(false);
        }



    }

    void JugdeEnum()
    {
    }
}
