// The start: builds the scenes in code and plays a frame of one second a line, with its key held.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
    /// <summary>
    /// Set by the scene builders below, so after a scene is loaded again they point at the newest
    /// objects.
    /// </summary>
    static MainmenuManager menu;
    static GameManager gameManager;
    static GameObject[] letters;
    static Animator[] hearts;
    static Text scoreText;
    static Collider2D faceCollider, boxCollider;
    static Collider playerCollider;

    /// <summary>
    /// Registers both scene builders by name before Main or any test first touches Program, so
    /// LoadScene can find them.
    /// </summary>
    static Program()
    {
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["SampleScene"] = SampleScene;
    }

    public static void Main()
    {
        WriteLine("Score: " + Menu() + "\nPress Enter to start.");
        // A null line means input has ended, so the round never starts.
        if (ReadLine() != null)
        {
            menu.ClickStartButton();
            // The game-over check runs before each read, so no line is taken once the panel shows;
            // the loop also ends when input ends.
            for (string line; !gameManager.gameOverPanel.activeSelf && (line = ReadLine()) != null;)
            {
                WriteLine(Frame(line) + (gameManager.gameOverPanel.activeSelf ? "\nGame over" : ""));
            }
        }
    }

    public static string Menu()
    {
        SceneManager.LoadScene("MainMenu");
        Engine.Step(0f);
        return menu.scoreText.text;
    }

    public static string Frame(string key)
    {
        // Only the first character counts: "wa" holds W alone and "" holds nothing. A char casts
        // to the KeyCode with the same code, so 'w' gives KeyCode.W.
        Input.held.Clear();
        Input.held.UnionWith(key.Take(1).Select(letter => (KeyCode)letter));
        // Taken before the step, so a letter shown during this step gets no contacts until the
        // next frame.
        var shown = letters.Where(letter => letter.activeSelf).ToList();
        Engine.Step(1f, () =>
        {
            // Each letter shown before the step touches the shield object every frame, but
            // SendMessage delivers nothing while the shield is inactive.
            shown.ForEach(letter => gameManager.chillCharacter.SendMessage("OnTriggerStay2D", letter.GetComponent<Collider2D>()));
            // Filtered again, so letters turned off by the shield contact do not reach the face;
            // each letter that is left also sends one player contact to the face object.
            foreach (var letter in shown.Where(letter => letter.activeSelf))
            {
                letter.SendMessage("OnTriggerEnter2D", faceCollider);
                faceCollider.gameObject.SendMessage("OnTriggerEnter", playerCollider);
            }
            // A heart whose animator got the HeartDown trigger and is not yet destroyed hits the
            // box once per frame until it is gone.
            foreach (var heart in hearts.Where(heart => Live(heart) && heart.trigger == "HeartDown"))
            {
                heart.gameObject.SendMessage("OnTriggerEnter2D", boxCollider);
            }
        });
        // Active letters are listed by tag in w, a, s, d order, so with only w and d showing the
        // line reads "letters: wd".
        return $"letters: {string.Concat(letters.Where(letter => letter.activeSelf).Select(letter => letter.tag))}  "
            + $"shield: {(gameManager.chillCharacter.activeSelf ? "on" : "off")}  score: {scoreText.text}  hearts: {hearts.Count(Live)}";
    }

    /// <summary>
    /// Inactive objects still count. Only destroyed objects, or objects from an earlier scene load,
    /// do not.
    /// </summary>
    static bool Live(Component component) => Engine.objects.Contains(component.gameObject);

    static void MainMenu()
    {
        menu = new GameObject().AddComponent<MainmenuManager>();
        menu.scoreText = menu.gameObject.AddComponent<Text>();
    }

    static void SampleScene()
    {
        gameManager = new GameObject().AddComponent<GameManager>();
        (gameManager.gameOverPanel = new GameObject()).SetActive(false);
        hearts = new[] { gameManager.heart1Animation = Heart(), gameManager.heart2Animation = Heart(), gameManager.heart3Animation = Heart() };
        letters = new[] { gameManager.wCharacter = Letter("w"), gameManager.aCharacter = Letter("a"), gameManager.sCharacter = Letter("s"), gameManager.dCharacter = Letter("d") };
        var shield = gameManager.chillCharacter = new GameObject();
        (scoreText = shield.AddComponent<chill>().scoreText = shield.AddComponent<Text>()).text = "0";
        gameManager.sheld = shield.AddComponent<Animator>();
        shield.SetActive(false);
        faceCollider = new GameObject { tag = "face" }.AddComponent<Collider2D>();
        faceCollider.gameObject.AddComponent<DelHeart>().gameOver = gameManager.gameOverPanel;
        playerCollider = new GameObject { tag = "Player" }.AddComponent<Collider>();
        boxCollider = new GameObject { tag = "Box" }.AddComponent<Collider2D>();
    }

    static Animator Heart()
    {
        var heart = new GameObject().AddComponent<Animator>();
        heart.gameObject.AddComponent<HeartScript>();
        return heart;
    }

    static GameObject Letter(string tag)
    {
        // Each letter starts inactive and is tagged with its own key, which Frame prints.
        var letter = new GameObject { tag = tag };
        letter.AddComponent<Collider2D>();
        letter.AddComponent<Bullet>();
        letter.SetActive(false);
        return letter;
    }
}
