/*
 * Makes the linked ToTrigger collider solid when the player lands on this big box while on the
 * same floor. It makes that collider passable again while the player touches it from another
 * floor, or once the player leaves. The floor check asks GameManager.ComparePlayerWithBigBox.
 */
using UnityEngine;

public class BigBox : MonoBehaviour
{
    public bool isSameOrder;
    public GameManager GM;
    public GameObject ToTrigger;
    public Player player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithBigBox();
            if (!isSameOrder)
            {
                return;
            }
            // Unlike Box, a vertical velocity of exactly zero still passes here, so only a rising
            // player is ignored.
            if(player.GetComponent<Player>().player_y > 0) 
            { 
                return; 
            }
            ToTrigger.GetComponent<ChangetoTrigger>().ToSolid();
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithBigBox();
        if (collision.gameObject.tag == "Player" && !isSameOrder)
        {
            ToTrigger.GetComponent<ChangetoTrigger>().ToPassable();
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" )
        {
            ToTrigger.GetComponent<ChangetoTrigger>().ToPassable();
        }
    }
}
