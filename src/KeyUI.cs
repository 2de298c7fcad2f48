/*
 * Each frame, shows this image at alpha 1 while the linked player holds the key, and at alpha 0
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyUI : MonoBehaviour
{
    public Player player;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        if(player.GetComponent<Player>().haveKey)
        {
            image.color = new Color(1, 1, 1, 1);
        }
        else
        {
            image.color = new Color(1,1,1,0);
        }
    }
}
