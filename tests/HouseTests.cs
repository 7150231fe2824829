/*
 * Tests the house scripts on the World fixture: each test builds objects or the whole house, plays
 * frames and key presses, and asserts on the scene name, playing sounds, panels, item flags and
 * animator parameters.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HouseTests : World
{
    [Fact]
    public void SceneMusicFootstepsAndJump()
    {
        // Outdoor music and footsteps are expected before House() builds the house, and the house
        // theme after.
        Frames(1, KeyCode.W);
        Assert.True(Playing("Theme") && Playing("OutDoorFootsteps"));

        House();
        Assert.True(Playing("HouseTheme"));
        FirstPersonController controller = player.GetComponent<FirstPersonController>();
        Sound footsteps = audio.footstepSound;
        // Running with LeftShift gives a footstep pitch of 1.45, walking alone gives 1.1.
        Frames(1, KeyCode.W, KeyCode.LeftShift);
        Assert.True(Playing("InDoorFootsteps"));
        Assert.Equal(1.45f, footsteps.source.pitch);
        Frames(1, KeyCode.W);
        Assert.Equal(1.1f, footsteps.source.pitch);

        controller.isGrounded = false;
        Frames(1, KeyCode.W, KeyCode.Space);
        Assert.False(Playing("JumpUp"));
        controller.isGrounded = true;
        // A frame without Space is needed here: GetKeyDown wants Space absent in the frame before,
        // so only then does the next Space frame count as a press.
        Frames(1, KeyCode.W);
        Frames(1, KeyCode.W, KeyCode.Space);
        Assert.True(Playing("JumpUp"));
        // The footsteps stay muted 59 frames after the jump even though the player is grounded,
        // stay muted through five airborne frames, and return on landing.
        Frames(59, KeyCode.W);
        Assert.Equal(0f, footsteps.source.volume);
        controller.isGrounded = false;
        Frames(5, KeyCode.W);
        Assert.Equal(0f, footsteps.source.volume);
        controller.isGrounded = true;
        Frames(1, KeyCode.W);
        Assert.Equal(1f, footsteps.source.volume);

        Frames(1);
        Assert.False(Playing("InDoorFootsteps"));
    }

    [Fact]
    public void UnknownSoundsOnlyWarn()
    {
        // Debug.LogWarning writes to Console here, so a StringWriter catches both warnings before
        // the real console is put back.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        audio.Play("Nothing");
        audio.Stop("Nothing");
        Console.SetOut(console);
        Assert.Contains("Nothing was not found and could not be played", output.ToString());
        Assert.Contains("Nothing was not found and could not be stopped", output.ToString());
    }

    [Fact]
    public void TextPanels()
    {
        House();
        DisplayText display = UnityEngine.Object.FindObjectOfType<DisplayText>();
        Text startText = GameObject.Find("StartText").GetComponent<Text>();
        Enter(startText);
        Assert.True(display.textpanel.activeSelf);
        Assert.Equal(startText.text, display.text.text);
        Assert.Contains(audio.sounds, s => s.name.StartsWith("Meow") && s.source.isPlaying);
        // The start-text panel stays up after 295 frames and is gone by 305, about five seconds; a
        // second visit does not reopen it.
        Frames(295);
        Assert.True(display.textpanel.activeSelf);
        Frames(10);
        Assert.False(display.textpanel.activeSelf);
        Enter(startText);
        Assert.False(display.textpanel.activeSelf);

        Text sign = Make<Text>("Sign");
        sign.text = "A note";
        sign.gameObject.AddComponent<InputText>().textPanel = display.gameObject;
        // F shows the sign's text only after the player enters it, and the panel closes within 125
        // frames.
        Press(KeyCode.F);
        Assert.False(display.textpanel.activeSelf);
        Enter(sign);
        Press(KeyCode.F);
        Assert.Equal("A note", display.text.text);
        Frames(125);
        Assert.False(display.textpanel.activeSelf);
    }

    [Fact]
    public void HouseDoor()
    {
        GameObject house = new GameObject("House");
        Animator door = Make<Animator>("Door");
        door.transform.parent = house.transform;
        HouseDoorScript trigger = Make<HouseDoorScript>("DoorTrigger");
        trigger.transform.parent = house.transform;
        Frames(1);
        // Leaving the door unopened plays no closing sound; after F opens it, leaving clears
        // isOpening and plays InDoorClose.
        Enter(trigger);
        Leave(trigger);
        Assert.False(Playing("InDoorClose"));

        Enter(trigger);
        Press(KeyCode.F);
        Assert.True(door.GetBool("isOpening") && Playing("DoorOpen"));
        Leave(trigger);
        Assert.False(door.GetBool("isOpening"));
        Assert.True(Playing("InDoorClose"));
    }

    [Fact]
    public void PickingUpTheBookAndTheWand()
    {
        House();
        Flags flags = player.GetComponent<Flags>();
        GameObject book = GameObject.Find("MagicBook");
        // F before reaching the book collects nothing; once the book is taken, its Object bool
        // turns false.
        Press(KeyCode.F);
        Assert.False(flags.bookCollected);

        Enter(book.transform);
        Press(KeyCode.F);
        Assert.True(flags.bookCollected && Playing("Plop"));
        Assert.False(book);
        Assert.False(flags.wandCollected);
        Enter(GameObject.Find("MagicWand").transform);
        Press(KeyCode.F);
        Assert.True(flags.wandCollected);
    }

    [Fact]
    public void TheExitLoadsTheForestOnlyWithBothItems()
    {
        House();
        Flags flags = player.GetComponent<Flags>();
        Transform exit = GameObject.Find("Exit").transform;
        // The book alone keeps the house scene; with both flags set, the exit loads level 2
        // forest.
        flags.bookCollected = true;
        Enter(exit);
        Assert.Equal("level_1_house", SceneManager.GetActiveScene().name);

        flags.wandCollected = true;
        Enter(exit);
        Assert.Equal("level 2 forest", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void InteractionPrompt()
    {
        Canvas prompt = Make<Canvas>("InputUI");
        prompt.enabled = false;
        UITriggerF trigger = Make<UITriggerF>("Sign");
        Frames(1);
        // A stone entering does not show the prompt; the player does, and F or leaving hides it.
        Enter(trigger, Make<BoxCollider>("Stone"));
        Assert.False(prompt.enabled);
        Enter(trigger);
        Assert.True(prompt.enabled);
        Press(KeyCode.F);
        Assert.False(prompt.enabled);
        Enter(trigger);
        Leave(trigger);
        Assert.False(prompt.enabled);
    }
}
