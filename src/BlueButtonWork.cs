/*
 * Presses the button when the player enters it while falling. Pressing plays the button animation
 * and calls PanelWork on the single linked Panel, which starts its box moving down.
 */
using UnityEngine;

public class BlueButtonWork : MonoBehaviour
{
    public Player player;
    public bool buttonWork = false;
    public Panel panel;
    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if(player.GetComponent<Player>().player_y >= 0) { return; }
            ButtonWork();
        }
    }

    public void ButtonWork()
    {
        anim.SetTrigger("buttonWork");
        panel.GetComponent<Panel>().PanelWork();
    }
}
