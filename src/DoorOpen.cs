/*
 * Ends a stage while the player stays inside the door trigger, holds the key and is on the door's
 * floor. It sets the door animation, then advances StageManager and the camera's ChangeView
 * together, each moving to its next starting point and incrementing its own counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorOpen : MonoBehaviour
{
    public Player player;
    public GameManager GM;
    public GameObject stageChange;
    public Camera cam;
    public bool isSameOrder;
    bool completeStage;
    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
   
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // haveKey is read from the linked player before the colliding object's tag is checked.
        if(player.GetComponent<Player>().haveKey == false)
        {
            return;
        }
        isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithDoor();
        if (!isSameOrder)
        {
            return;
        }
        if(collision.gameObject.tag == "Player")
        {
            anim.SetBool("haveKey", true);
            completeStage = true;
            ChangeStage();
        }
    }

    private void ChangeStage()
    {
        if (completeStage)
        {
            stageChange.GetComponent<StageManager>().ToChangeStage();
            cam.GetComponent<ChangeView>().ToChangeCamera();
            completeStage = false;
        }
    }

    
}
