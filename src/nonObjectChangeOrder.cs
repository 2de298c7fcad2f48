using UnityEngine;

/// <summary>
/// Updates the layer display for scenery that cannot change floors.
/// </summary>
public class nonObjectChangeOrder : MonoBehaviour
{
    public GameManager manger;
    int UILayerNb;
    int UILayerNb2;
    int UILayerNb3;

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
                UILayerNb = 5;
                UILayerNb2 = 5;
                UILayerNb3 = 5;
                break;
            case "BackGround":
                UILayerNb = 6;
                UILayerNb2 = 4;
                UILayerNb3 = 4;
                break;
            case "Gasi":
                // Image 10 is for Gasi, so layerImg needs at least 11 entries.
                UILayerNb = 10;
                UILayerNb2 = 5;
                UILayerNb3 = 5;
                break;
        }
        manger.UI_LayerImg(UILayerNb);
        manger.UI_LayerText(UILayerNb2);
        manger.UI_LayerBar(UILayerNb3);
    }
}
