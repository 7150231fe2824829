/*
 * Drives dialogue through scene triggers and checks what the shared DialogueManager shows. Each
 * test enters an NPC or crow trigger with the player's collider, presses F through World's frame
 * helpers, and reads the name text, the sentence text and the animator's isOpen flag. The
 * constructor wires one DialogueManager to an animator and two Text objects before any trigger
 * speaks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TalkTests : World
{
    DialogueManager manager;

    public TalkTests()
    {
        // The assertions read this one manager for every trigger, so its animator and texts are
        // set up before the first press.
        manager = Make<DialogueManager>("DialogueBox");
        manager.animator = manager.gameObject.AddComponent<Animator>();
        manager.nameText = Make<Text>("Name");
        manager.dialogueText = Make<Text>("Sentence");
    }

    /// <summary>
    /// Lines("Cat") gives name "Cat" and sentences "Cat 1" and "Cat 2", so the texts show both
    /// which dialogue is playing and which sentence it is on.
    /// </summary>
    static Dialogue Lines(string name) => new Dialogue { name = name, sentences = new[] { name + " 1", name + " 2" } };

    bool Open => manager.animator.GetBool("isOpen");

    [Fact]
    public void TalkingToAnNpc()
    {
        Canvas standardUI = Make<Canvas>("StandardUI");
        standardUI.enabled = false;
        NPCTrigger npc = Make<NPCTrigger>("Cat");
        npc.dialogue = Lines("Cat");
        npc._standartui = standardUI;
        int status = Progress.status;
        Press(KeyCode.F);
        // Outside any trigger, pressing F opens nothing.
        Assert.False(Open);

        Enter(npc);
        Press(KeyCode.F);
        Assert.True(Open && standardUI.enabled);
        Assert.Equal("Cat", manager.nameText.text);
        Assert.Equal("Cat 1", manager.dialogueText.text);
        // Starting a talk raises Progress.status by one, and the repeat talk below leaves it at
        // status + 1.
        Assert.Equal(status + 1, Progress.status);
        Press(KeyCode.F);
        Assert.Equal("Cat 2", manager.dialogueText.text);
        // A press after the last sentence closes the box.
        Press(KeyCode.F);
        Assert.False(Open);

        Leave(npc);
        // Leaving and entering again restarts the dialogue at its first sentence.
        Enter(npc);
        Press(KeyCode.F);
        Assert.Equal("Cat 1", manager.dialogueText.text);
        Assert.Equal(status + 1, Progress.status);
    }

    [Fact]
    public void CrowCutsceneTalks()
    {
        CrowWindTrigger wind = Make<CrowWindTrigger>("WindCrow");
        wind.dialogueWind = Lines("Wind");
        CorwMushroomTrigger mushroom = Make<CorwMushroomTrigger>("MushroomCrow");
        mushroom.dialogueMushroom = Lines("Mushroom");
        CrowBunnyTrigger bunny = Make<CrowBunnyTrigger>("BunnyCrow");
        bunny.dialogueBunny = Lines("Bunny");
        foreach (MonoBehaviour crow in new MonoBehaviour[] { wind, mushroom, bunny })
        {
            // For example, "WindCrow" becomes "Wind", the name its Lines were built with.
            string name = crow.name.Replace("Crow", "");
            Enter(crow);
            Press(KeyCode.F);
            Assert.Equal(name + " 1", manager.dialogueText.text);
            Press(KeyCode.F);
            Assert.Equal(name + " 2", manager.dialogueText.text);
            Press(KeyCode.F);
            Assert.False(Open);
            Leave(crow);
        }
    }
}
