/*
 * Acts as the key pickup: a player entering on the key's floor deactivates it and gets haveKey
 * set; on other floors nothing happens.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    public bool isSameOrder;
    public Player player;
    public GameManager GM;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player") 
        {
            isSameOrder = GM.GetComponent<GameManager>().ComparePlayerWithKey();
            if (!isSameOrder)
            {
                return;
            }
            gameObject.SetActive(false);
            player.TakeKey();
            }
        }
    }
