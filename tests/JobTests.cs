/*
 * xUnit makes a new JobTests for each test, so the constructor's Build hands every test a fresh
 * scene. The helpers look objects up by the names Layout gives them and read back positions,
 * floors, trigger flags and image alphas. Click and Press each play exactly one frame, so a press
 * is seen in that frame and then cleared.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is one, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's layout and plays it by input and frames, as the engine would.
public class JobTests
{
    /// <summary>
    /// Build empties the scene, input and contacts before placing everything, so each test begins
    /// from the same layout with nothing held or pressed.
    /// </summary>
    public JobTests() => Layout.Build();

    static GameObject Get(string name) => GameObject.Find(name);
    static float X(string name) => Get(name).transform.position.x;
    static float Y(string name) => Get(name).transform.position.y;
    static int Floor(string name) => Get(name).GetComponent<ChangeOrder>().orderFloor;
    static bool Passable(string name) => Get(name).GetComponent<Collider2D>().isTrigger;
    static Player Player => Get("Player").GetComponent<Player>();

    // Sets the player down at a point, where a walk or a fall would bring it.
    static void Put(float x, float y) => Get("Player").transform.position = new Vector3(x, y, Get("Player").transform.position.z);

    // Points the mouse at an object for a frame, pressing the given mouse buttons.
    static void Click(string name, params int[] buttons)
    {
        var at = Get(name).transform.position;
        var camera = Camera.main.transform.position;
        // ScreenToWorldPoint adds the camera's position, so the mouse is set relative to it: Box1
        // at (1, 0.5) under a camera at (0, 3) gives (1, -2.5).
        Input.mousePosition = new Vector3(at.x - camera.x, at.y - camera.y, 0);
        // With no buttons given, the object is only hovered.
        Array.ForEach(buttons, Input.PressMouse);
        SceneManager.Play(1);
    }

    static void Press(string button)
    {
        Input.Press(button);
        SceneManager.Play(1);
    }

    // The image, text and bar shown on the layer display; exactly one of each.
    static (int, int, int) Shown()
    {
        var gm = Get("GameManager").GetComponent<GameManager>();
        return (One(gm.layerImg), One(gm.layerText), One(gm.layerBar));
        static int One(Image[] images)
        {
            Assert.Single(images, image => image.color.a == 1);
            return Array.FindIndex(images, image => image.color.a == 1);
        }
    }

    [Fact]
    public void PlayerWalksJumpsAndLands()
    {
        var animator = Get("Player").GetComponent<Animator>();
        Input.SetAxis("Horizontal", 1);
        SceneManager.Play(10);
        // 10 frames of 0.02 s at moveSpeed 5 carry the player from -6 to -5.
        Assert.Equal(-5f, X("Player"), 3);
        Assert.True(animator.GetBool("IsWalking"));
        Assert.False(Get("Player").GetComponent<SpriteRenderer>().flipX);
        Input.SetAxis("Horizontal", -1);
        SceneManager.Play(1);
        Assert.True(Get("Player").GetComponent<SpriteRenderer>().flipX);
        Input.SetAxis("Horizontal", 0);
        Press("Jump");
        Assert.True(animator.GetBool("IsJumping"));
        Assert.False(animator.GetBool("IsWalking"));
        SceneManager.Play(80);
        Assert.False(animator.GetBool("IsJumping"));
        Assert.Equal(0.3f, Y("Player"), 2);
        Press("Jump");
        SceneManager.Play(10);
        Assert.True(Y("Player") > 1);
    }

    [Fact]
    public void ClicksMoveAnObjectBetweenFloors()
    {
        Click("Box1", 1);
        Assert.Equal(2, Floor("Box1"));
        // Each floor shifts z by 5: floor 1 sits at -2, floor 2 at -7 and floor 3 at -12.
        Assert.Equal(7, Get("Box1").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(-7f, Get("Box1").transform.position.z);
        Click("Box1", 0);
        Assert.Equal(1, Floor("Box1"));
        Assert.Equal(-2f, Get("Box1").transform.position.z);
    }

    [Fact]
    public void Floors_StopAtOneAndThree_AndThePlayerKeepsItsFloor()
    {
        Click("Box1", 0);
        Assert.Equal(1, Floor("Box1"));
        Click("Box1", 1);
        Click("Box1", 1);
        Click("Box1", 1);
        Assert.Equal(3, Floor("Box1"));
        Assert.Equal(-12f, Get("Box1").transform.position.z);
        Click("Player", 1);
        Click("Player", 0);
        Assert.Equal(2, Floor("Player"));
    }

    [Fact]
    public void TheLayerDisplayShowsWhatIsUnderTheMouse()
    {
        Assert.Equal((0, 3, 0), Shown());
        Click("Box1");
        Assert.Equal((1, 1, 1), Shown());
        Click("Player");
        Assert.Equal((3, 5, 5), Shown());
        Click("Ground1");
        Assert.Equal((5, 5, 5), Shown());
        Click("BackGround");
        Assert.Equal((6, 4, 4), Shown());
        Click("Gasi1");
        Assert.Equal((10, 5, 5), Shown());
    }

    [Fact]
    public void ABoxOnThePlayersFloorHoldsItUntilItLeaves()
    {
        Click("Box1", 1);
        // Dropped above Box1, now on the player's floor 2, the player lands on its top: 1 plus
        // half of 0.6 gives 1.3.
        Put(1, 2);
        SceneManager.Play(30);
        Assert.False(Passable("Box1"));
        Assert.Equal(1.3f, Y("Player"), 2);
        Input.SetAxis("Horizontal", 1);
        // 15 frames at 5 units a second take the player from x 1 to 2.5, its left edge at 2.2,
        // clear of the box's right edge at 1.5.
        SceneManager.Play(15);
        Assert.True(Passable("Box1"));
    }

    [Fact]
    public void Boxes_BoxNeedsAFall_BigBoxTakesAWalk_PartingFloorsLetThePlayerThrough()
    {
        Click("Box1", 1);
        Click("BigBox1", 0);
        Input.SetAxis("Horizontal", 1);
        SceneManager.Play(30);
        Assert.False(Passable("BigBox1"));
        // BigBox1 spans x -3.75 to -2.25, so a player held back by it stays at or left of -4.05.
        Assert.True(X("Player") < -4);
        Put(-0.5f, 0.3f);
        SceneManager.Play(20);
        Assert.True(Passable("Box1"));
        Assert.True(X("Player") > 1.4f);
        Input.SetAxis("Horizontal", 0);
        Put(1, 2);
        SceneManager.Play(30);
        Assert.False(Passable("Box1"));
        Click("Box1", 0);
        SceneManager.Play(30);
        Assert.True(Passable("Box1"));
        Assert.Equal(0.3f, Y("Player"), 2);
    }

    [Fact]
    public void ThePlayerTakesTheKeyOnItsFloor()
    {
        // Held before the frame, since Find skips inactive objects and would give null once the
        // key is taken.
        var key = Get("Key1");
        // Key1 spans y 2.75 to 3.25 at x 1, so this point lies inside it.
        Put(1, 3);
        SceneManager.Play(1);
        Assert.False(key.activeSelf);
        Assert.True(Player.haveKey);
        Assert.Equal(1f, Get("KeyIcon").GetComponent<Image>().color.a);
    }

    [Fact]
    public void TheDoorFinishesTheStageForAPlayerWithTheKey()
    {
        Put(1, 3);
        SceneManager.Play(1);
        // The door at (6, 1) spans y 0 to 2, so a player placed there overlaps it.
        Put(6, 1);
        SceneManager.Play(3);
        Assert.Equal(2, Get("Player").GetComponent<StageManager>().stageNum);
        // The player moves to Start2 at x 32 and the camera to View2 at x 40.
        Assert.Equal(32f, X("Player"));
        Assert.Equal(40f, X("Main Camera"));
        Assert.False(Player.haveKey);
        Assert.Equal(3, Get("GameManager").GetComponent<GameManager>().boxOrder);
    }

    [Fact]
    public void KeyAndDoor_RefuseAnotherFloor_DoorRefusesNoKey()
    {
        var stage = Get("Player").GetComponent<StageManager>();
        Put(6, 1);
        SceneManager.Play(3);
        Assert.Equal(1, stage.stageNum);
        // Raised to floor 3, Key1 is no longer on the player's floor, so it is not taken even
        // after 30 frames.
        Click("Key1", 1);
        Put(1, 3);
        SceneManager.Play(30);
        Assert.True(Get("Key1").activeSelf);
        Assert.False(Player.haveKey);
        Click("Key1", 0);
        Put(1, 3);
        SceneManager.Play(1);
        Assert.True(Player.haveKey);
        Click("Door1", 1);
        Put(6, 1);
        SceneManager.Play(3);
        Assert.Equal(1, stage.stageNum);
    }

    [Fact]
    public void TheBlueButtonDropsTheBox()
    {
        Put(35, 1.5f);
        SceneManager.Play(80);
        Assert.True(Passable("Panel1"));
        // Resting on Ground2, the 1-high DropBox ends with its centre near 0.5.
        Assert.InRange(Y("DropBox"), 0.45f, 0.51f);
    }

    [Fact]
    public void BlueButton2OpensBothPanelsAndDropsTheirGasi()
    {
        Put(44, 1.5f);
        SceneManager.Play(30);
        Assert.True(Passable("Panel2a"));
        Assert.True(Passable("Panel2b"));
        float start = Y("Gasi1");
        SceneManager.Play(10);
        Assert.Equal(start - 1, Y("Gasi1"), 3);
        SceneManager.Play(40);
        Assert.InRange(Y("Gasi1"), 0.41f, 0.51f);
        Assert.InRange(Y("Gasi2"), 0.41f, 0.51f);
    }

    [Fact]
    public void TheLiftWaitsForItsBoxes_ThenPressesItsButton()
    {
        Click("BigBox2", 0);
        SceneManager.Play(60);
        // The lift starts at y 6 and halts near 4 until all three of its boxes have been lowered
        // from floor 3.
        Assert.InRange(Y("Lift"), 3.97f, 4.01f);
        Click("Box2", 0);
        SceneManager.Play(30);
        Assert.InRange(Y("Lift"), 3.97f, 4.01f);
        Click("Box3", 0);
        SceneManager.Play(90);
        Assert.InRange(Y("Lift"), 0.77f, 0.81f);
        Assert.True(Passable("Panel2a"));
    }

    [Fact]
    public void CancelTogglesTheMenuAndExitQuits()
    {
        var gm = Get("GameManager").GetComponent<GameManager>();
        Press("Cancel");
        Assert.True(gm.menuSet.activeSelf);
        Press("Cancel");
        Assert.False(gm.menuSet.activeSelf);
        bool quit = false;
        Application.quitting += () => quit = true;
        gm.GameExit();
        Assert.True(quit);
    }
}
