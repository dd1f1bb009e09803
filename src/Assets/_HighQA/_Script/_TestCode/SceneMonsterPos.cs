/*
 * At Start, copies the world positions of marker objects placed in the scene into the shared
 * PositionHandler.positions grid. Row 0 takes its entries from jfPaths and every later row from
 * dfPaths, with column j taken from index j.
 */
using UnityEngine;

/// <summary>
/// 获取场景中执行路线,在坐标系上放特殊obj做为执行路线
/// </summary>
[AddComponentMenu("MTD/SceneMonsterPos")]
public class SceneMonsterPos : MonoBehaviour
{

    //定义路线的数量
    public GameObject[] jfPaths = new GameObject[SceneMonsterPos.SlotNumber];
    public GameObject[] dfPaths = new GameObject[SceneMonsterPos.SlotNumber];

    public static int SlotNumber = 1;
    void Start()
    {
        //行
        for (int i = 0; i < PositionHandler.positions.GetLength(0); i++)
        {
            //列
            for (int j = 0; j < PositionHandler.positions.GetLength(1); j++)
            {
                if (i == 0)
                {
                    // Each path array needs at least as many entries as the grid has columns.
                    PositionHandler.positions[i, j] = jfPaths[j].transform.position;
                }
                else
                {

                    PositionHandler.positions[i, j] = dfPaths[j].transform.position;
                }
            }
        }

    }

}
