/*
 * Keeps an object on one of floors 1 to 3 and derives both its sprite sorting order and its z
 * position from that floor. Hovering shows its image, text and bar through GameManager. Left click
 * moves it down a floor and right click moves it up, except for objects tagged Player, Brick or
 * BackGround. GameManager and the box scripts read orderFloor to compare floors.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeOrder : MonoBehaviour
{
    SpriteRenderer sprites;
    public GameManager manger;
    public int objectordinaryorder;
    public int orderFloor;
    public int objectOrderNumber;
    public int UILayerNb;
    public int UILayerImgNb;
    private int objectImgNb;

    /// <summary>
    /// objectordinaryorder is the starting floor. Each floor owns five sorting slots: floor 2 with
    /// objectOrderNumber 3 gives (2-1)*5+3 = 8, and z is lowered by 8 once here.
    /// </summary>
    private void Awake()
    {
        sprites = GetComponent<SpriteRenderer>();
        sprites.sortingOrder = objectordinaryorder;
        orderFloor = sprites.sortingOrder;
        sprites.sortingOrder = (orderFloor - 1) * 5 + objectOrderNumber;
        transform.position = transform.position + new Vector3(0, 0, (sprites.sortingOrder*-1));
    }

    /// <summary>
    /// Recomputed every frame so a floor change from a click shows at once.
    /// </summary>
    private void Update()
    {
        sprites.sortingOrder = (orderFloor - 1) * 5 + objectOrderNumber;
    }

    private void OnMouseOver()
    {
        objectImgNb = WhichObject();
        // The UI is updated on every hover frame before this check, so excluded objects still show
        // their info but cannot change floor.
        if (objectImgNb == 3 || objectImgNb == 5 || objectImgNb == 6)
        {
            return;
        }
        WhichMouseButton();
    }

    private void WhichMouseButton()
    {
        // Each floor step shifts z by 5, matching the five sorting slots per floor, so z stays
        // offset by minus the sorting order set in Awake.
        if(Input.GetMouseButtonDown(0))
        {
            if(orderFloor == 1) { return; }
            orderFloor--;
            transform.position = transform.position + new Vector3(0, 0, 5);
        }
        else if(Input.GetMouseButtonDown(1))
        {
            if (orderFloor == 3) { return; }
            orderFloor++;
            transform.position = transform.position + new Vector3(0, 0, -5);
        }
    }
    


    private int WhichObject()
    {
        // The hovered object is this one, so its own tag picks the image, not another collider under
        // the cursor point.
        UILayerImgNb = WhichObjectImg(tag);
        if (tag == "Player" || tag == "BlueButton" || tag == "Panel")
        {
            UILayerNb = 5;
        }
        else
        {
            UILayerNb = orderFloor;
        }
        manger.UI_LayerImg(UILayerImgNb);
        manger.UI_LayerText(UILayerNb);
        manger.UI_LayerBar(UILayerNb);
        return UILayerImgNb;
    }

    /// <summary>
    /// A tag not listed leaves UILayerImgNb at its previous value.
    /// </summary>
    private int WhichObjectImg(string objTag)
    {
        switch (objTag)
        {
            case "Box":
                UILayerImgNb = 1;
                break;
            case "Key":
                UILayerImgNb = 2;
                break;
            case "Player":
                UILayerImgNb = 3;
                break;
            case "Door":
                UILayerImgNb = 4;
                break;
            case "Brick":
                UILayerImgNb = 5;
                break;
            case "BackGround":
                UILayerImgNb = 6;
                break;
            case "BigBox":
                UILayerImgNb = 7;
                break;
            case "BlueButton":
                UILayerImgNb = 8;
                break;
            case "Panel":
                UILayerImgNb = 9;
                break;
        }
        return UILayerImgNb;
    }
}
