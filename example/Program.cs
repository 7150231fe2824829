// The start: Unity's part for one play-through of level_1_house, frame by frame as the engine and a
// player would, then the loaded level 2 forest. Prints the scripts' own Debug.Log lines and, after
// each step, what a player would see and hear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Every trigger below gets this collider, the house player's capsule, as the one walking in.
Collider body = Scenes.House().GetComponent<Collider>();

Step("The house opens");
Step("Walks (W held)", 30, KeyCode.W);
Step("Jumps while walking (Space)", 1, KeyCode.W, KeyCode.Space);
Step("Lands, walking", 61, KeyCode.W);
Step("Stops walking");
Enter("StartText", "Walks into the start text");
Enter("Exit", "Walks into the exit holding nothing");
Enter("MagicBook", "Takes the magic book", KeyCode.F);
Enter("MagicWand", "Takes the wand", KeyCode.F);
Enter("Exit", "Walks into the exit again");
// Loading the forest drops every object, so a new player and audio manager are built here, as the
// forest scene file would hold them.
Scenes.Audio(Scenes.Player());
Step("The forest opens, walking (W held)", 1, KeyCode.W);

void Enter(string trigger, string what, params KeyCode[] keys)
{
    // A frame first, so scripts built since the last step have run Awake and Start before the
    // trigger message reaches them.
    Host.Frame();
    GameObject.Find(trigger).SendMessage("OnTriggerEnter", body);
    Step(what, 1, keys);
}

void Step(string what, int frames = 1, params KeyCode[] keys)
{
    for (int i = 0; i < frames; i++)
    {
        Host.Frame(keys);
    }
    AudioManager audio = UnityEngine.Object.FindObjectOfType<AudioManager>();
    List<string> heard = new List<string>();
    foreach (Sound sound in audio?.sounds.Where(s => s.source.isPlaying) ?? Enumerable.Empty<Sound>())
    {
        // A source at volume 0 still counts as playing, so it is listed as muted.
        heard.Add(sound.source.volume == 0 ? sound.name + " (muted)" : sound.name);
        if (!sound.loop)
        {
            sound.source.Stop(); // a one-shot is over by the next step
        }
    }
    GameObject panel = GameObject.Find("TextPanel");
    Flags flags = UnityEngine.Object.FindObjectOfType<Flags>();
    Console.WriteLine($"== {what}: scene \"{SceneManager.GetActiveScene().name}\"; playing: {string.Join(", ", heard)}; "
        + $"panel: {(panel ? panel.GetComponent<UnityEngine.UI.Text>().text : "hidden")}; "
        + $"book: {flags?.bookCollected}, wand: {flags?.wandCollected}");
}
