// Does the engine's part: builds the scene "Forest", feeds it typed commands and runs its frames.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.Rendering.PostProcessing;
using Scenes = UnityEngine.SceneManagement.SceneManager;

static class Program
{
    static void Main()
    {
        Scenes.scenes["Forest"] = BuildForest;
        Scenes.LoadSceneAsync("Forest");
        // Builds the effect renderer from the type named in PostLoadingScreen's PostProcess
        // attribute; the cast needs that type to derive from
        // PostProcessEffectRenderer<PostLoadingScreen>.
        var effect = (PostProcessEffectRenderer<PostLoadingScreen>)Activator.CreateInstance(typeof(PostLoadingScreen).GetCustomAttribute<PostProcessAttribute>().renderer);
        effect.settings = new PostLoadingScreen();
        // The first pass reads no input, so the state prints once right after the scene loads; the
        // loop ends when ReadLine returns null at end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            // The two appended spaces make sure words[1] and words[2] exist: "wait" splits into
            // "wait", "" and "", so a missing argument is an empty word rather than an index
            // error.
            string[] words = (line + "  ").Split(' ');
            GameObject named = GameObject.Find(words[1]);
            if (words[0] == "move" && float.TryParse(words[1], out float x))
            {
                // Managers carries the InputManager, so this reaches its OnMove; "move -1" sets
                // the move input to (-1, 0), and it stays there until the next move command.
                GameObject.Find("Managers").SendMessage("OnMove", new InputValue(new Vector2(x, 0)));
            }
            else if (words[0] == "wait" && float.TryParse(words[1], out float seconds))
            {
                // The frame count is the wait divided by the unscaled frame time, rounded, so
                // "wait 1" runs 50 frames of 0.02 s whatever Time.timeScale is.
                for (int frame = 0; frame < Math.Round(seconds / Time.unscaledDeltaTime); frame++)
                {
                    Engine.Frame();
                }
            }
            else if (words[0] is "touch" or "send" && !named)
            {
                Console.WriteLine("no " + words[1]);
            }
            else if (words[0] == "touch")
            {
                // Acts as if the separate PlayerCollider object entered the named object's
                // trigger, passing its Collider2D as the other collider.
                named.SendMessage("OnTriggerEnter2D", GameObject.FindGameObjectWithTag("PlayerCollider").GetComponent<Collider2D>());
            }
            else if (words[0] == "send")
            {
                named.SendMessage(words[2], null);
            }
            effect.Render(new PostProcessRenderContext());
            var player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
            Vector2 at = player.transform.position;
            Console.WriteLine($"scene={Scenes.GetActiveScene().name} position=({at.x:0.##}, {at.y:0.##}) form={GameManager.instance.GetPlayerForm()} flipX={player.GetComponent<SpriteRenderer>().flipX}"
                + $" frozen={player.freezePlayer} kinematic={player.GetComponent<Rigidbody2D>().isKinematic} animator {string.Join(" ", player.GetComponent<Animator>().values)} progress={Shader.GetGlobalFloat("_LoadingScreenProgress"):0.##}"
                + $" direction={Shader.GetGlobalFloat("_LoadingScreenDirection")} timeScale={Time.timeScale}");
        }
    }

    /// <summary>
    /// Runs inside the scene load, which sends Awake and OnEnable only after this method returns,
    /// so every object built here already exists when the first component wakes.
    /// </summary>
    static void BuildForest()
    {
        new GameObject("Managers", typeof(GameManager), typeof(SceneManager), typeof(InputManager));
        // Ground's collider lies at height 0 on the layer that the player's raycasts mask for;
        // NameToLayer registers "Ground" on its first use.
        new GameObject("Ground", typeof(Collider2D)).layer = LayerMask.NameToLayer("Ground");
        var body = new GameObject("Player", typeof(Rigidbody2D), typeof(Animator)) { tag = "Player" };
        var player = body.AddComponent<Player>();
        // The player's form indexes this array: form 0 cannot jump, forms 1 and 2 can, and a form
        // above 2 would be out of range.
        player.settings = new Player.FormSettings[] { new(), new() { canJump = true }, new() { canJump = true } };
        body.AddComponent<PlayerRenderer>().characterSprite = body.AddComponent<SpriteRenderer>();
        var transformation = body.AddComponent<PlayerTransformation>();
        transformation.height = 2;
        transformation.duration = 0.5f;
        transformation.fallingDuration = 0.3f;
        transformation.particles = body.AddComponent<ParticleSystem>();
        new GameObject("PlayerCollider", typeof(Collider2D)).tag = "PlayerCollider";
        var tree = new GameObject("Tree", typeof(Animator)).AddComponent<MagicTree>();
        tree.player = player;
        tree.playerTransformation = transformation;
        (tree.gameObject.AddComponent<PlayerTrigger>().onTrigger = new UnityEvent()).AddListener(tree.StartCutscene);
        var crystal = new GameObject("Crystal").AddComponent<UpgradePlayer>();
        crystal.form = 2;
        crystal.audioClip = new AudioClip { name = "chime" };
        new GameObject("Pit", typeof(RespawnTrigger));
        var exit = new GameObject("Exit").AddComponent<SceneExit>();
        // The exit leads back into Forest, so a reload destroys every object that was not kept and
        // runs this method again; the new Managers then destroys itself because
        // GameManager.instance is still set.
        exit.nextScene = "Forest";
        exit.startingPoint = "Start";
        exit.flipped = true;
        new GameObject("Start").transform.position = new Vector2(5, 3);
    }
}
