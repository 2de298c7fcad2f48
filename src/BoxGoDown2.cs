/*
 * Lowers this object in two stages keyed to other objects' floors, latched by Update from
 * ChangeOrder.orderFloor. After BigBox5 leaves floor 3 it descends to y 4.01. After Box52 and
 * Box53 both leave floor 3 it continues to y 0.81, where it presses the linked BlueButton2 once.
 */
using UnityEngine;

public class BoxGoDown2 : MonoBehaviour
{
    bool isOkay2 = false;
    bool isOkay3 = false;
    bool isPressed = false;
    public float moveSpeed;
    public GameObject BigBox5;
    public GameObject Box52;
    public GameObject Box53;
    public BlueButton2 Button;
    public float BigBox5N;
    public float Box52N;
    public float Box53N;

    void Update()
    {
        BigBox5N = BigBox5.GetComponent<ChangeOrder>().orderFloor;
        Box52N = Box52.GetComponent<ChangeOrder>().orderFloor;
        Box53N = Box53.GetComponent<ChangeOrder>().orderFloor;
        // These flags are never reset, so moving an object back to floor 3 does not stop the
        // descent.
        if (BigBox5N != 3)
        {
            isOkay2 = true;
        }
        if(Box52N != 3 && Box53N != 3)
        {
            isOkay3 = true;
        }
    }

    void FixedUpdate()
    {
        if (isOkay2 == true)
        {
            GoDown2();
            // The second stage only runs once the first is unlocked; while y is above 4.01 both
            // steps move the object, doubling its speed.
            if (isOkay3 == true)
            {
                GoDown3();
            }
        }
    }

    private void GoDown2()
    {
        Vector3 curPos = transform.position;
        Vector3 nextPos = Vector3.down * moveSpeed * Time.deltaTime;
        if (transform.position.y <= 4.01) { return; }
        transform.position = curPos + nextPos;
    }

    private void GoDown3()
    {
        Vector3 curPos = transform.position;
        Vector3 nextPos = Vector3.down * moveSpeed * Time.deltaTime;
        // Reaching the lower bound presses the button, once.
        if (transform.position.y <= 0.81) { if (!isPressed) { isPressed = true; PressButton(); } return; }
        transform.position = curPos + nextPos;
    }

    private void PressButton()
    {
        Button.GetComponent<BlueButton2>().ButtonWork();
    }
}
