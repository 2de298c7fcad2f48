/*
 * Updates the hover UI for objects tagged Brick, BackGround or Gasi, which have no floor. It calls
 * GameManager's three UI methods on every frame the cursor is over this object.
 */
using UnityEngine;

public class nonObjectChangeOrder : MonoBehaviour
{
    public GameManager manger;
    int UILayerImgNb;
    int UILayerTextNb;
    int UILayerBarNb;

    private void OnMouseOver()
    {
        WhichObject();
    }

    private void WhichObject()
    {
        // The hovered object is this one, so its own tag decides. An unlisted tag reuses the previous
        // indexes.
        switch (tag)
        {
            case "Brick":
                UILayerImgNb = 5;
                UILayerTextNb = 5;
                UILayerBarNb = 5;
                break;
            case "BackGround":
                UILayerImgNb = 6;
                // BackGround selects text and bar 4, while Brick and Gasi select 5, the index
                // ChangeOrder uses for player, button and panel objects.
                UILayerTextNb = 4;
                UILayerBarNb = 4;
                break;
            case "Gasi":
                UILayerImgNb = 10;
                UILayerTextNb = 5;
                UILayerBarNb = 5;
                break;
        }
        manger.UI_LayerImg(UILayerImgNb);
        manger.UI_LayerText(UILayerTextNb);
        manger.UI_LayerBar(UILayerBarNb);
    }
}
