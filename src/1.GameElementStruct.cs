/*
 * Holds a role's runtime data. SetPropertyInfo forwards a table row to a GameElement, which copies
 * only its element type; a null row leaves the element unchanged.
 */
using UnityEngine;

public class GameElementInfo
{
    //玩家角色ID
    public int GameRoleId { get; set; }
    //主角状态
    public GameElementType elementType { get; set; }

    public GameObject ElementPrefab { get; set; }

    public GameElementConfig PropertyInfo = new GameElementConfig();

    /// <summary>
    /// 把表格数据值放入角色权重
    /// </summary>
    public void SetPropertyInfo(GameElementDataTableInfo configInfo, GameElement gameElement)
    {
        if (configInfo == null)
        {
            return;
        }

        //角色创建的时候赋值
        gameElement.StartSetValueForProperty(configInfo);
    }

}
