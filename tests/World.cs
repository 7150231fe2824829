/*
 * Base class for these play-mode tests. Its constructor reloads the level 2 forest, clears the
 * static spell flags, and builds the player and the AudioManager. The helpers then play frames,
 * send trigger messages to a component's GameObject, check whether a named sound is playing, and
 * create bare tagged components.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh level 2 forest, with the player and the AudioManager built as the
// example builds them; frames are played and triggers sent as the engine would.
public abstract class World
{
    protected GameObject player;
    protected Collider body;
    protected AudioManager audio;

    protected World()
    {
        SceneManager.LoadScene("level 2 forest");
        // These flags are static, so they outlive the scene reload and would carry one test's
        // spell into the next.
        WaterSpell.WaterSpellIsActive = false;
        WindSpell.windSpellIsActive = false;
        player = Scenes.Player();
        body = player.GetComponent<Collider>();
        audio = Scenes.Audio(player);
    }

    protected void House()
    {
        // This swaps in the house scene's player, so body and audio are fetched again before the
        // frame plays.
        player = Scenes.House();
        body = player.GetComponent<Collider>();
        audio = UnityEngine.Object.FindObjectOfType<AudioManager>();
        Host.Frame();
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(keys);
        }
    }

    protected static void Press(KeyCode key)
    {
        Host.Frame();
        Host.Frame(key);
    }

    protected void Enter(Component trigger, Collider other = null)
    {
        // Enter and Leave pass the player's collider unless another is given, and SendMessage
        // calls the method on each script of the trigger's GameObject.
        trigger.gameObject.SendMessage("OnTriggerEnter", other ?? body);
    }

    protected void Leave(Component trigger, Collider other = null)
    {
        trigger.gameObject.SendMessage("OnTriggerExit", other ?? body);
    }

    protected bool Playing(string name)
    {
        // If no sound has that name, Array.Find returns null, and reading source then throws.
        return Array.Find(audio.sounds, s => s.name == name).source.isPlaying;
    }

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        return obj.AddComponent<T>();
    }
}
