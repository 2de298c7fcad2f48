/*
 * Presses the button when a falling player enters it, or when BoxGoDown2 calls ButtonWork.
 * Pressing plays its animation and starts the first two Panel2 entries in panel.
 */
using UnityEngine;

public class BlueButton2 : MonoBehaviour
{
    public Player player;
    public bool buttonWork = false;
    public Panel2[] panel;
    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // A velocity of zero or more returns, so a standing or rising player does not press
            // it.
            if(player.GetComponent<Player>().player_y >= 0) 
            { 
                return; 
            }
            ButtonWork();
        }
    }

    public void ButtonWork()
    {
        anim.SetTrigger("buttonWork");
        panel[0].GetComponent<Panel2>().PanelWork();
        panel[1].GetComponent<Panel2>().PanelWork();
    }
}
