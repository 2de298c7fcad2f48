/*
 * Once MakeTrue is called, moves this object down at moveSpeed units per second on each physics
 * step until its y is 0.51 or below; the flag is never cleared.
 */
using UnityEngine;

public class BoxGoDown : MonoBehaviour
{
    bool isOkay = false;
    public float moveSpeed;

    void FixedUpdate()
    {
        if(isOkay == true)
        {
            GoDown();
        }
    }

    public void MakeTrue()
    {
        isOkay = true;
    }

    private void GoDown()
    {
        Vector3 curPos = transform.position;
        Vector3 nextPos = Vector3.down * moveSpeed * Time.deltaTime;
        if(transform.position.y <= 0.51) { return; }
        transform.position = curPos + nextPos;
    }
}
