/*
 * Works like BoxGoDown with a fixed speed of 5: once MakeTrue is called, it descends each physics
 * step until y is 0.51 or below.
 */
using UnityEngine;

public class GasiGoDown : MonoBehaviour
{ 
    float moveSpeed = 5;
    bool isOkay = false;

    void FixedUpdate()
    {
        if (isOkay == true)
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
        if (transform.position.y <= 0.51) { return; }
        transform.position = curPos + nextPos;
    }
}
