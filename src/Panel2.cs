/*
 * Same as Panel, but starts the linked GasiGoDown: plays the animation, makes its collider a
 * trigger, and lets that object descend.
 */
using UnityEngine;

public class Panel2 : MonoBehaviour
{
    Animator anim;
    Collider2D Kollider;
    public GasiGoDown gasi;

    void Awake()
    {
        anim = GetComponent<Animator>();
        Kollider = GetComponent<Collider2D>();
    }
    public void PanelWork()
    {
        anim.SetTrigger("PanelWork");
        Kollider.isTrigger = true;
        gasi.GetComponent<GasiGoDown>().MakeTrue();
    }
}
