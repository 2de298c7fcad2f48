/*
 * The static gm and player are filled at the start of Build and read by every helper below, so the
 * GameManager and the Player are made before any box, key or door. The helpers build on Make,
 * which gives a named, tagged object with a box collider centred on a point. The others add a
 * trigger flag, the Platform layer or a floor-order script to that object, then wire it to gm and
 * player. References between objects, such as the lift's boxes, are set as soon as both ends
 * exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of loading a scene: builds in code the two stages that a scene file would hold,
/// sets the scripts' fields and has the scene call Awake. Stage 1 lies around x 0, stage 2 around x 45.
/// </summary>
public static class Layout
{
    static GameManager gm;
    static Player player;

    public static void Build()
    {
        // Also resets input and physics contacts, so Build can run again, as each test does, on an
        // empty scene.
        SceneManager.Clear();
        int platform = LayerMask.NameToLayer("Platform");
        gm = new GameObject("GameManager").AddComponent<GameManager>();
        // The counts set the indices the layer display can show: images 0 to 10, texts and bars 0
        // to 5.
        gm.layerImg = Images("LayerImg", 11);
        gm.layerText = Images("LayerText", 6);
        gm.layerBar = Images("LayerBar", 6);
        gm.menuSet = new GameObject("Menu");
        gm.menuSet.SetActive(false);

        // Its bottom, 0.3 less half of 0.6, lies at y 0, the top of Ground1, so the player starts
        // standing, on floor 2.
        var playerObject = OnFloor(Make("Player", "Player", -6, 0.3f, 0.6f, 0.6f), 2, 3);
        playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<Animator>();
        player = playerObject.AddComponent<Player>();
        player.moveSpeed = 5;
        player.jumpPower = 6;
        player.GM = gm;
        gm.player = playerObject;
        gm.stage = playerObject.AddComponent<StageManager>();
        gm.stage.startingPoint = new[] { Point("Start1", -6, 0.3f, -8), Point("Start2", 32, 0.3f, -8) };
        gm.stage.GM = gm;

        var camera = Point("Main Camera", 0, 3, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<ChangeView>().startingPoint = new[] { Point("View1", 0, 3, -10), Point("View2", 40, 3, -10) };
        var keyIcon = new GameObject("KeyIcon");
        keyIcon.AddComponent<Image>();
        keyIcon.AddComponent<KeyUI>().player = player;

        // 80 wide around x 25, the background spans -15 to 65 behind both stages. Its z of 10
        // means a mouse ray over it prefers any box with a lower z, and as a trigger it never
        // blocks.
        Scenery(Make("BackGround", "BackGround", 25, 3, 80, 20, 10)).isTrigger = true;
        // Ground1 spans x -10 to 10 and Ground2 spans 30 to 60, both with their top at y 0,
        // leaving a gap between them.
        Scenery(Make("Ground1", "Brick", 0, -0.5f, 20, 1)).gameObject.layer = platform;
        Scenery(Make("Ground2", "Brick", 45, -0.5f, 30, 1)).gameObject.layer = platform;

        gm.box = new[] { Box("Box1", 1, 1), Box("Box2", 55, 3) };
        gm.bigBox = new[] { BigBox("BigBox1", -3, 3), BigBox("BigBox2", 52, 3) };
        gm.key = new[] { Key("Key1", 1, 2), Key("Key2", 55, 2) };
        gm.door = new[] { Door("Door1", 6, camera), Door("Door2", 59, camera) };

        // 0.2 high at y 0.1, the button sits on the ground, and as a trigger it lets the player
        // step into it.
        var button = Trigger(Make("BlueButton1", "BlueButton", 35, 0.1f, 1, 0.2f));
        button.AddComponent<Animator>();
        var work = button.AddComponent<BlueButtonWork>();
        work.player = player;
        // Panel1 is 0.2 thick around y 3, so its top is at 3.1, where DropBox, 1 high around 3.6,
        // rests.
        work.panel = Make("Panel1", "Panel", 38, 3, 2, 0.2f).AddComponent<Panel>();
        work.panel.gameObject.AddComponent<Animator>();
        work.panel.box = Make("DropBox", "Box", 38, 3.6f, 1, 1).AddComponent<BoxGoDown>();
        work.panel.box.moveSpeed = 3;

        button = Trigger(Make("BlueButton2", "BlueButton", 44, 0.1f, 1, 0.2f));
        button.AddComponent<Animator>();
        var button2 = button.AddComponent<BlueButton2>();
        button2.player = player;
        button2.panel = new[] { Panel2("Panel2a", "Gasi1", 47), Panel2("Panel2b", "Gasi2", 50) };
        // The lift hangs above BlueButton2 at x 44 and is given BigBox2, Box2, a third box and the
        // button it presses.
        var lift = Make("Lift", "Untagged", 44, 6, 1.5f, 0.4f).AddComponent<BoxGoDown2>();
        lift.moveSpeed = 2;
        lift.BigBox5 = gm.bigBox[1];
        lift.Box52 = gm.box[1];
        lift.Box53 = Box("Box3", 57, 3);
        lift.Button = button2;

        // Comes last, so every field set above is in place when any Awake runs.
        SceneManager.Load();
    }

    static GameObject Make(string name, string tag, float x, float y, float width, float height, float z = 0)
    {
        var o = Point(name, x, y, z);
        o.tag = tag;
        o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return o;
    }

    static GameObject Point(string name, float x, float y, float z)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Trigger(GameObject o)
    {
        o.GetComponent<Collider2D>().isTrigger = true;
        return o;
    }

    static Image[] Images(string name, int count)
    {
        var images = new Image[count];
        for (int i = 0; i < count; i++)
        {
            images[i] = new GameObject(name + i).AddComponent<Image>();
        }
        return images;
    }

    // An object that stands on one of the floors 1 to 3.
    static GameObject OnFloor(GameObject o, int floor, int orderNumber)
    {
        o.AddComponent<SpriteRenderer>();
        var order = o.AddComponent<ChangeOrder>();
        order.manger = gm;
        order.objectordinaryorder = floor;
        order.objectOrderNumber = orderNumber;
        return o;
    }

    // Scenery that only shows itself on the layer display.
    static Collider2D Scenery(GameObject o)
    {
        // nonObjectChangeOrder takes the place of ChangeOrder, so scenery has no floor; the
        // collider is returned for the caller to mark as trigger or platform.
        o.AddComponent<nonObjectChangeOrder>().manger = gm;
        return o.GetComponent<Collider2D>();
    }

    // A box or big box stands on the ground and holds the player only from its own floor.
    static GameObject Crate(string name, string tag, float x, float size, int floor)
    {
        // A centre at size / 2 puts the crate's bottom on the ground: y 0.5 for a box, 0.75 for a
        // big box.
        var o = OnFloor(Make(name, tag, x, size / 2, size, size), floor, 2);
        o.layer = LayerMask.NameToLayer("Platform");
        o.AddComponent<ChangetoTrigger>();
        return o;
    }

    static GameObject Box(string name, float x, int floor)
    {
        var o = Crate(name, "Box", x, 1, floor);
        var box = o.AddComponent<Box>();
        box.GM = gm;
        box.ToTrigger = o;
        box.player = player;
        return o;
    }

    static GameObject BigBox(string name, float x, int floor)
    {
        var o = Crate(name, "BigBox", x, 1.5f, floor);
        var box = o.AddComponent<BigBox>();
        box.GM = gm;
        box.ToTrigger = o;
        box.player = player;
        return o;
    }

    // The key floats above its box: only a jump from the box reaches it.
    static GameObject Key(string name, float x, int floor)
    {
        var o = OnFloor(Trigger(Make(name, "Key", x, 3, 0.5f, 0.5f)), floor, 4);
        var items = o.AddComponent<Items>();
        items.player = player;
        items.GM = gm;
        return o;
    }

    static GameObject Door(string name, float x, GameObject camera)
    {
        // 2 high around y 1, the door spans from the ground to y 2, and every door is on floor 2.
        var o = OnFloor(Trigger(Make(name, "Door", x, 1, 1, 2)), 2, 1);
        o.AddComponent<Animator>();
        var door = o.AddComponent<DoorOpen>();
        door.player = player;
        door.GM = gm;
        door.stageChange = gm.player;
        door.cam = camera.GetComponent<Camera>();
        return o;
    }

    // A panel under a gasi that falls when the panel opens.
    static Panel2 Panel2(string name, string gasi, float x)
    {
        var panel = Make(name, "Panel", x, 3, 2, 0.2f).AddComponent<Panel2>();
        panel.gameObject.AddComponent<Animator>();
        panel.gasi = Make(gasi, "Gasi", x, 3.6f, 1, 1).AddComponent<GasiGoDown>();
        Scenery(panel.gasi.gameObject);
        return panel;
    }
}
