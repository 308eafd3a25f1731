// The start. It does the host's part, as Unity does in the game: it builds the scene in code, runs
// its first frame, then takes a player's commands from standard input, one a line.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds a small scene in code, wires its objects into behaviours by field name through
// Engine.Fill, and runs one frame so they wake and start. Each line of standard input then goes to
// Game.Do, which turns its first word into one of four things: a frame with a key pressed, a
// button click and a frame, a slider value with a direct call, or a run of frames. State prints
// visibility, dialogue text, percent labels and volumes once at the start and again after every
// command.
var game = new Game();
Console.WriteLine(game.State());
for (string command; (command = Console.ReadLine()) != null; Console.WriteLine(game.State()))
    game.Do(command);

public class Game
{
    /// <summary>
    /// Used both as each frame's deltaTime and as the slides' char_speed.
    /// </summary>
    const float Step = 0.1f;
    public GameObject menu = new(), bvisible = new(), bunvisible = new(), ovisible = new(), portrait = new();
    public TextMeshProUGUI menuLabel = new(), gameLabel = new();
    public Slider menuSlider = new() { maxValue = 100 }, gameSlider = new() { maxValue = 100 };
    public TMP_Text speaker = new(), line = new();
    public Button next = new();
    public AudioSource menuMusic = New<AudioSource>(), click = New<AudioSource>();
    public AudioSource[] gameMusic = { New<AudioSource>(), New<AudioSource>() };
    public AudioClip clip = new();
    Music music;
    MusicGame musicGame;

    static T New<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public Game()
    {
        // Engine keeps its lists in static fields, so each Game clears them first; otherwise
        // behaviours from an earlier Game would keep running.
        Engine.NewScene();
        bunvisible.SetActive(false);
        portrait.SetActive(false);
        Engine.Fill(New<Buttons>(), "menu", menu, "bvisible", bvisible, "bunvisible", bunvisible, "ovisible", ovisible);
        Engine.Fill(music = New<Music>(), "MyProcent", menuLabel, "MySlider", menuSlider, "music", new[] { menuMusic.gameObject });
        Engine.Fill(musicGame = New<MusicGame>(), "MyProcent", gameLabel, "MySlider", gameSlider,
            "music", gameMusic.Select(s => s.gameObject).ToArray());
        // prefab: true keeps this slide out of the behaviour list, so it gets no Awake, Start or
        // Update until Instantiate copies it; the first slide holds it in its "next" field.
        var last = new GameObject(prefab: true).AddComponent<Slide>();
        Engine.Fill(last, "name", new[] { "Ben", "Anna" }, "text", new[] { "Yes.", "Let's go." },
            "slide_name", speaker, "slide_text", line, "char_speed", Step);
        Engine.Fill(New<Slide>(), "name", new[] { "Anna", "Ben", "Anna" }, "text", new[] { "Hello.", "Hi, Anna.", "Shall we go?" },
            "slide_name", speaker, "slide_text", line, "char_speed", Step, "but", next, "next", last.gameObject);
        Engine.Fill(New<HornySlideController>(), "actions", new[] {
            new DialogueActions { action_slide = new[] { 1, 1, 2 }, action_type = new[] { "Show", "wave", "hide" },
                action_object = new[] { portrait, portrait, portrait } },
            new DialogueActions { action_slide = new[] { 1 }, action_type = new[] { "show" }, action_object = new[] { portrait } } });
        var sound = New<buttonsmusic>();
        sound.Sound = new[] { clip };
        sound.a = click;
        next.onClick.AddListener(sound.clic);
        // Runs Awake, then Start, then Update and LateUpdate for the behaviours filled above, so
        // the first State already shows their output.
        Engine.Frame(Step);
    }

    public void Do(string command)
    {
        // Words are split on single spaces; menu, game and wait read word[1], so a missing number
        // throws IndexOutOfRangeException and a non-number throws FormatException; an unknown word
        // does nothing.
        var word = command.Split(' ');
        switch (word[0])
        {
            case "esc": Engine.Frame(Step, KeyCode.Escape); break;
            case "q": Engine.Frame(Step, KeyCode.Q); break;
            case "next": next.onClick.Invoke(); Engine.Frame(Step); break;
            case "menu": menuSlider.value = float.Parse(word[1]); music.Procents(); break;
            case "game": gameSlider.value = float.Parse(word[1]); musicGame.Procents2(); break;
            // For "wait 2" this loops while i < 2 / 0.1, about 20 frames of 0.1 seconds each.
            case "wait": for (int i = 0; i < float.Parse(word[1]) / Step; i++) Engine.Frame(Step); break;
        }
    }

    string Shown(params GameObject[] objects) => string.Join(" ", objects.Select(o => o.active ? "shown" : "hidden"));

    public string State() => $"menu {Shown(menu)} | ui {Shown(bvisible, bunvisible, ovisible)} | portrait {Shown(portrait)} | " +
        $"{speaker.text}: {line.text} | menu {menuLabel.text} {menuMusic.volume} | game {gameLabel.text} {gameMusic[0].volume} {gameMusic[1].volume}";
}
