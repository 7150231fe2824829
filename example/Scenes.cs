// The host's part: the scenes' objects as Unity builds them from the scene files (not in this
// repository), with the fields set as the inspector would.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the house scene in code, with the fields an inspector would hold. House sets the scene
/// name first, because SceneManager.LoadScene clears every object made before it. It then creates
/// the player, its audio manager, a hidden text panel, and the start text, book, wand and exit
/// objects wired to that player. Player and Audio also work alone, and Program.cs calls them to
/// refill the scene after the forest has loaded.
/// </summary>
public static class Scenes
{
    public static readonly string[] SoundNames = { "HouseTheme", "Theme", "InDoorFootsteps", "OutDoorFootsteps", "JumpUp",
        "Meow1", "Meow2", "Meow3", "Meow4", "Plop", "DoorOpen", "DoorClose", "InDoorClose", "WaterSpell", "WindSpell" };

    public static GameObject Player()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<Flags>();
        // The controller stub never works out isGrounded, so the player is made standing on the
        // ground.
        player.AddComponent<FirstPersonController>().isGrounded = true;
        player.AddComponent<CapsuleCollider>();
        return player;
    }

    public static AudioManager Audio(GameObject player)
    {
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.Player = player;
        // One Sound per name, at volume and pitch 1; only names ending in Theme or Footsteps loop,
        // so HouseTheme and InDoorFootsteps loop while JumpUp and Meow1 play once.
        audio.sounds = SoundNames.Select(name => new Sound
        {
            name = name,
            clip = new AudioClip { name = name },
            volume = 1,
            pitch = 1,
            loop = name.EndsWith("Theme") || name.EndsWith("Footsteps")
        }).ToArray();
        return audio;
    }

    public static GameObject House()
    {
        SceneManager.LoadScene("level_1_house");
        GameObject player = Player();
        Audio(player);

        DisplayText display = new GameObject("TextCanvas").AddComponent<DisplayText>();
        display.textpanel = new GameObject("TextPanel");
        display.textpanel.SetActive(false);
        display.text = display.textpanel.AddComponent<Text>();
        GameObject startText = new GameObject("StartText");
        startText.AddComponent<Text>().text = "Meow! Find the magic book and the wand, then go outside.";
        startText.AddComponent<StartText>().textPanel = display.gameObject;

        MagicBookScript book = new GameObject("MagicBook").AddComponent<MagicBookScript>();
        book.player = player;
        book.magicBook = book.gameObject;
        magicWandScript wand = new GameObject("MagicWand").AddComponent<magicWandScript>();
        wand.player = player;
        wand.magicWand = wand.gameObject;
        new GameObject("Exit").AddComponent<LoadingScene2Script>().player = player;
        return player;
    }
}
