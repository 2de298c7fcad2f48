/*
 * Holds the state for the current stage: each frame it caches the floors of the player and of that
 * stage's key, box, big box and door, which the Compare methods test for equality. It also drives
 * the hover UI, showing one image, text and bar at a time, and toggles the menu on Cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject player;
    public GameObject[] box;
    public GameObject[] bigBox;
    public GameObject[] key;
    public GameObject[] door;
    public Image[] layerImg;
    public Image[] layerText;
    public Image[] layerBar;

    public int playerOrder;
    public int keyOrder;
    public int boxOrder;
    public int doorOrder;
    public int bigBoxOrder;

    bool isSamePwB;
    bool isSamePwBB;
    bool isSamePwK;
    bool isSamePwD;
    public StageManager stage;
    public int preStage;
    public GameObject menuSet;

    /// <summary>
    /// Starts with image 0, text 3 and bar 0 visible, so layerText needs at least four entries.
    /// </summary>
    void Awake()
    {
        UI_LayerBar(0);
        UI_LayerText(3);
        UI_LayerImg(0);
        
    }


    void Update()
    {
        // StageManager.stageNum starts at 1, so stage 1 reads index 0; each object array needs an
        // entry per stage, or indexing throws once the counter passes its length.
        preStage = stage.stageNum - 1;
        playerOrder = player.GetComponent<ChangeOrder>().orderFloor;
        keyOrder = key[preStage].GetComponent<ChangeOrder>().orderFloor;
        boxOrder = box[preStage].GetComponent<ChangeOrder>().orderFloor;
        bigBoxOrder = bigBox[preStage].GetComponent<ChangeOrder>().orderFloor;
        doorOrder = door[preStage].GetComponent<ChangeOrder>().orderFloor;

        if (Input.GetButtonDown("Cancel"))
        {
            if (menuSet.activeSelf)
            {
                menuSet.SetActive(false);
            }
            else
            {
                menuSet.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Compares the floors cached in Update rather than reading ChangeOrder afresh.
    /// </summary>
    public bool ComparePlayerWithBox()
    {
        if (playerOrder != boxOrder)
        {
            isSamePwB = false;
        }
        else
        {
            isSamePwB = true;
        }
        return isSamePwB;
    }

    public bool ComparePlayerWithBigBox()
    {
        if (playerOrder != bigBoxOrder)
        {
            isSamePwBB = false;
        }
        else
        {
            isSamePwBB = true;
        }
        return isSamePwBB;
    }

    public bool ComparePlayerWithKey()
    {
        if (playerOrder != keyOrder)
        {
            isSamePwK = false;
        }
        else
        {
            isSamePwK = true;
        }
        return isSamePwK;
    }

    public bool ComparePlayerWithDoor()
    {
        if (playerOrder != doorOrder)
        {
            isSamePwD = false;
        }
        else
        {
            isSamePwD = true;
        }
        return isSamePwD;
    }
    

    /// <summary>
    /// Hides every bar by setting alpha to 0, then shows only the one at UILayer; an index outside
    /// the array throws.
    /// </summary>
    public void UI_LayerBar(int UILayer)
    {
        for(int i = 0; i < layerBar.Length; i++)
        {
            layerBar[i].color = new Color(1f, 1f, 1f, 0f);
        }
        layerBar[UILayer].color = new Color(1f, 1f, 1f, 1f);
    }

    public void UI_LayerText(int UILayer)
    {
        for (int i = 0; i < layerText.Length; i++)
        {
            layerText[i].color = new Color(1f, 1f, 1f, 0f);
        }
        layerText[UILayer].color = new Color(1f, 1f, 1f, 1f);
    }

    public void UI_LayerImg(int UILayerImg)
    {
        for (int i = 0; i < layerImg.Length; i++)
        {
            layerImg[i].color = new Color(1f, 1f, 1f, 0f);
        }
        layerImg[UILayerImg].color = new Color(1f, 1f, 1f, 1f);
    }
    public void GameExit()
    {
        Application.Quit();
    }

}
