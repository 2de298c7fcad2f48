/*
 * Moves this object to startingPoint[stageNum] and advances stageNum; GameManager uses stageNum
 * minus 1 as its stage index.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    public GameObject[] startingPoint;
    public int stageNum = 1;
    public GameManager GM;

    public void ToChangeStage()
    {
        transform.position = startingPoint[stageNum].transform.position;
        stageNum++;
    }
}
