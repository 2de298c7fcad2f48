/*
 * Makes the linked ToTrigger collider solid when the player falls onto this box while on the same
 * floor. It makes that collider passable while the player touches it from another floor, or after
 * the player leaves. The floor check asks GameManager.ComparePlayerWithBox.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
    public bool isSameOrder;
    public GameManager GM;
    public GameObject ToTrigger;
    public Player player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithBox();
            if (!isSameOrder)
            {
                return;
            }
            // A velocity of exactly zero is rejected too, so only a falling player makes the
            // collider solid.
            if(player.GetComponent<Player>().player_y >= 0) 
            { 
                return; 
            }
            ToTrigger.GetComponent<ChangetoTrigger>().ToSolid();
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithBox();
        if (collision.gameObject.tag == "Player" && !isSameOrder)
        {
            ToTrigger.GetComponent<ChangetoTrigger>().ToPassable();
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            ToTrigger.GetComponent<ChangetoTrigger>().ToPassable();
        }
    }


}
