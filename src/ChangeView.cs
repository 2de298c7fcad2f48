/*
 * Moves this object to the next stage's starting point; since stageNum starts at 1, index 0 is
 * skipped.
 */
using UnityEngine;

public class ChangeView : MonoBehaviour
{
    public GameObject[] startingPoint;
    public int stageNum = 1;

    public void ToChangeCamera()
    {
        transform.position = startingPoint[stageNum].transform.position;
        stageNum++;
    }
}
