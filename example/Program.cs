// The start does the engine's part: it builds the scenes, takes one step a line and prints what the screen shows.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

static class Program
{
    static GameManager manager;
    static Player player;
    static MeshRenderer background;

    /// <summary>
    /// Adds one Collider2D with the given size, vertical offset and trigger flag, and returns the
    /// same GameObject rather than the collider, so calls can nest and stack several colliders on
    /// one object.
    /// </summary>
    static GameObject Box(GameObject o, float width, float height, float offset = 0, bool trigger = false)
    {
        var box = o.AddComponent<Collider2D>();
        (box.size, box.offset, box.isTrigger) = (new(width, height), new(0, offset), trigger);
        return o;
    }

    /// <summary>
    /// The manager is built before the bird so that player.gameManager gets the live instance.
    /// </summary>
    static void Game()
    {
        new GameObject().AddComponent<Camera>();
        background = new GameObject().AddComponent<MeshRenderer>();
        background.gameObject.AddComponent<NewBehaviourScript>();
        Box(new(), 20, 1).transform.position = new(0, -5);
        // The solid 1×6 colliders sit at +5.6 and −5.6, so their inner edges are at ±2.6 and leave
        // a 5.2-high gap. The 0.2×5.2 trigger fills exactly that gap.
        var pipe = Box(Box(Box(new() { tag = "obstacle" }, 1, 6, 5.6f), 1, 6, -5.6f), 0.2f, 5.2f, 0, true);
        // Inactive objects are left out of Engine.Active, so this pipe neither updates nor
        // collides; it is only handed to Shift as its prefab.
        pipe.SetActive(false);
        pipe.AddComponent<obstacle>();
        pipe.AddComponent<score>();
        var shift = new GameObject().AddComponent<Shift>();
        (shift.prefab, shift.transform.position) = (pipe, new(4, 0));
        manager = new GameObject().AddComponent<GameManager>();
        (manager.gameover, manager.ready, manager.buttonplay, manager.retry) = (new(), new(), new(), new());
        manager.retry.SetActive(false);
        manager.scoretext = new GameObject().AddComponent<Text>();
        manager.scoretext.text = "0";
        var bird = new GameObject();
        bird.AddComponent<SpriteRenderer>();
        player = Box(bird, 0.5f, 0.5f).AddComponent<Player>();
        (player.sprites, player.myrigidbody, player.gameManager) = (new[] { new Sprite(), new() }, bird.AddComponent<Rigidbody2D>(), manager);
    }

    /// <summary>
    /// The frame number is the index of the bird's current sprite in player.sprites, or −1 if it
    /// matches neither. The pipe count leaves out the inactive prefab.
    /// </summary>
    static string Screen() => manager == null ? "menu" :
        $"score {manager.scoretext.text} | bird {player.transform.position.y:0.0} frame " +
        $"{System.Array.IndexOf(player.sprites, player.GetComponent<SpriteRenderer>().sprite)} | pipes " +
        $"{Engine.objects.Count(o => o.activeSelf && o.CompareTag("obstacle"))} | background " +
        $"{background.material.mainTextureOffset.x:0.0} | ready {manager.ready.activeSelf} gameover {manager.gameover.activeSelf}";

    static void Main()
    {
        // Scene 0 clears manager so that Screen reports "menu" again after a return from the game.
        SceneManager.scenes = [() => { manager = null; new GameObject().AddComponent<Menuscript>(); }, Game];
        SceneManager.LoadScene(0);
        // LoadScene only records the index, so this first Frame is what builds the menu.
        Engine.Frame();
        for (string line; !Application.quit && (line = System.Console.ReadLine()?.Trim()) != null;)
        {
            // Input is reset on every line, so a numeric line such as "30" runs its frames with no
            // key held and no click.
            Input.key = line == "space" ? KeyCode.Space : line == "esc" ? KeyCode.Escape : KeyCode.None;
            Input.click = line == "click";
            // Any other word clicks the button whose method has that name.
            foreach (var s in Engine.Active<MonoBehaviour>()) s.GetType().GetMethod(line, System.Type.EmptyTypes)?.Invoke(s, null);
            // A number runs that many frames, and zero or a negative number runs none. Any other
            // line runs one frame.
            for (var n = int.TryParse(line, out var frames) ? frames : 1; n > 0; n--) Engine.Frame();
            System.Console.WriteLine(Screen());
        }
    }
}
