// Plays the game from typed input, a line a step (see README.md), and prints a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Parsing mouse points and printing two decimals both follow the current culture, so fixing it to
// the invariant one keeps a dot as the decimal separator on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Layout.Build();
bool quit = false;
// Application.Quit only raises this event, so the loop has to watch the flag itself.
Application.quitting += () => quit = true;
var player = GameObject.Find("Player");
var camera = GameObject.Find("Main Camera");
var gm = GameObject.Find("GameManager").GetComponent<GameManager>();
var keyIcon = GameObject.Find("KeyIcon").GetComponent<Image>();
int frames = 0;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#")) { continue; }
    var steps = new List<Action>();
    float h = 0;
    bool exit = false;
    // The first word is the frame count; a negative or non-numeric one marks the line as bad. For
    // example, "10 right jump" holds right for 10 frames and presses Jump in the first.
    string unknown = int.TryParse(words[0], out int count) && count >= 0 ? null : words[0];
    foreach (var word in words.Skip(1))
    {
        // A word without '=' is tried whole as a point. Only when the text after '=' parses as
        // "x,y" is the word cut at '=', so "click=2,1" selects the click case with the point (2,
        // 1).
        var point = ScreenPoint(word.Substring(word.IndexOf('=') + 1));
        switch (point == null ? word : word.Split('=')[0])
        {
            case "left": h = -1; break;
            case "right": h = 1; break;
            case "jump": steps.Add(() => Input.Press("Jump")); break;
            case "esc": steps.Add(() => Input.Press("Cancel")); break;
            case "exit": exit = true; break;
            case "mouse": steps.Add(() => Input.mousePosition = point.Value); break;
            case "click": steps.Add(() => { Input.mousePosition = point.Value; Input.PressMouse(0); }); break;
            case "rclick": steps.Add(() => { Input.mousePosition = point.Value; Input.PressMouse(1); }); break;
            default: unknown ??= word; break;
        }
    }
    if (unknown != null)
    {
        Console.WriteLine($"error: unknown token '{unknown}'; line skipped");
        continue;
    }
    // Snapshot of every object's state, so that only the objects the frames changed are listed
    // afterwards.
    var before = SceneManager.objects.ToDictionary(o => o, State);
    Input.SetAxis("Horizontal", h);
    steps.ForEach(step => step());
    // The menu's exit button: the engine's UI calls GameExit when it is clicked on the shown menu.
    if (exit && gm.menuSet.activeSelf) { gm.GameExit(); }
    if (quit) { break; }
    // A count of 0 plays no frame, so presses made on this line stay set into the next line's
    // first frame.
    SceneManager.Play(count);
    frames += count;
    var animator = player.GetComponent<Animator>();
    Console.WriteLine($"frame {frames}: player {Position(player)} floor {player.GetComponent<ChangeOrder>().orderFloor}"
        + $" jumping {animator.GetBool("IsJumping")} walking {animator.GetBool("IsWalking")} flipX {player.GetComponent<SpriteRenderer>().flipX}"
        + $" key {player.GetComponent<Player>().haveKey} | stage {gm.stage.stageNum} | camera {Position(camera)} | menu {gm.menuSet.activeSelf}"
        + $" | image {Shown(gm.layerImg)} text {Shown(gm.layerText)} bar {Shown(gm.layerBar)} | key icon {keyIcon.color.a == 1}");
    foreach (var o in SceneManager.objects.Where(o => o != player && before[o] != State(o)))
    {
        Console.WriteLine($"  {o.name}: {State(o)}");
    }
}
if (quit) { Console.WriteLine("The game quit."); }

static Vector3? ScreenPoint(string text)
{
    var xy = text.Split(',');
    return xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y) ? new Vector3(x, y, 0) : null;
}

static string Position(GameObject o) => $"({o.transform.position.x:0.00}, {o.transform.position.y:0.00})";

// Index of the first fully opaque image, or -1 when none is shown.
static int Shown(Image[] images) => Array.FindIndex(images, image => image.color.a == 1);

static string State(GameObject o) => $"{Position(o)} floor {o.GetComponent<ChangeOrder>()?.orderFloor.ToString() ?? "-"}"
    + $" active {o.activeSelf} trigger {o.GetComponent<Collider2D>()?.isTrigger.ToString() ?? "-"}";
