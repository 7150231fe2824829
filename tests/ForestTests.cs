/*
 * Tests the forest scripts on the World fixture, building gates, spells, wind objects, the rabbit,
 * mud, orbs and intro slides from bare objects wired by hand. Most tests play one frame before
 * sending triggers, because the host calls Awake and Start on a behaviour's first frame, and a
 * trigger sent earlier would reach a script that has not started.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class ForestTests : World
{
    [Fact]
    public void FenceGate()
    {
        BoxCollider fence = Make<BoxCollider>("Fence");
        Animator gate = fence.gameObject.AddComponent<Animator>();
        FenceCollider zone = Make<FenceCollider>("FenceZone");
        zone.fence = fence.gameObject;
        Frames(1);
        // A stone entering the zone must not let F open the gate; only the player's entry does.
        Enter(zone, Make<BoxCollider>("Stone"));
        Press(KeyCode.F);
        Assert.False(gate.GetBool("isOpen"));

        Enter(zone);
        Press(KeyCode.F);
        // Opening disables the fence's collider and plays DoorOpen; a second F closes the gate,
        // re-enables the collider and plays DoorClose.
        Assert.True(gate.GetBool("isOpen") && Playing("DoorOpen"));
        Assert.False(fence.enabled);
        Press(KeyCode.F);
        Assert.False(gate.GetBool("isOpen"));
        Assert.True(fence.enabled && Playing("DoorClose"));
    }

    static GameObject SpellObject(string name, string tag)
    {
        GameObject spell = Make<MeshRenderer>(name, tag).gameObject;
        spell.GetComponent<MeshRenderer>().enabled = false;
        spell.AddComponent<BoxCollider>().enabled = false;
        return spell;
    }

    [Fact]
    public void WaterAndWindSpellsExcludeEachOther()
    {
        WaterSpell water = SpellObject("Water", "WaterSpell").AddComponent<WaterSpell>();
        water.UI = Make<Image>("WaterIcon");
        WindSpell wind = SpellObject("Wind", "normalWind").AddComponent<WindSpell>();
        wind.UI = Make<Image>("WindIcon");
        Frames(1);
        // E casts water: its body shows, its icon greys and its sound plays. Q is then refused,
        // because WindSpell checks WaterSpellIsActive before it casts.
        Press(KeyCode.E);
        Assert.True(water.GetComponent<MeshRenderer>().enabled && water.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.grey, water.UI.color);
        Assert.True(Playing("WaterSpell"));
        Press(KeyCode.Q);
        Assert.False(WindSpell.windSpellIsActive || Playing("WindSpell"));
        // Water is expected active 56 frames later and gone on the frame after, with its icon
        // white again.
        Frames(56);
        Assert.True(WaterSpell.WaterSpellIsActive);
        Frames(1);
        Assert.False(water.GetComponent<MeshRenderer>().enabled || water.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.white, water.UI.color);

        // WindSpell counts its casting frame as its first, so with duration 1 it ends on its 60th
        // Update; E is refused while wind is active.
        Press(KeyCode.Q);
        Assert.True(wind.GetComponent<MeshRenderer>().enabled && wind.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.grey, wind.UI.color);
        Assert.True(Playing("WindSpell"));
        Press(KeyCode.E);
        Assert.False(WaterSpell.WaterSpellIsActive);
        Frames(57);
        Assert.False(wind.GetComponent<BoxCollider>().enabled || WindSpell.windSpellIsActive);
        Assert.Equal(Color.white, wind.UI.color);
    }

    static WindCollider WindObject(string name)
    {
        WindCollider wind = Make<WindCollider>(name);
        wind.particleSystem = Make<ParticleSystem>(name + "Particles", "normalWind");
        wind.particleSystem.gameObject.AddComponent<CapsuleCollider>().enabled = false;
        wind.time = 1;
        return wind;
    }

    [Fact]
    public void WindObjectsPassTheWindOn()
    {
        WindCollider first = WindObject("Windmill");
        WindCollider second = WindObject("Leaves");
        Collider firstWind = first.particleSystem.GetComponent<Collider>();
        Frames(1);
        // A wind spell sets the first object playing and enables its wind collider. The second
        // object ignores its own particles but starts when the first object's wind reaches it.
        Enter(first, SpellObject("Wind", "normalWind").GetComponent<Collider>());
        Assert.True(first.particleSystem.isPlaying && firstWind.enabled);
        Enter(second, second.particleSystem.GetComponent<Collider>());
        Assert.False(second.particleSystem.isPlaying);
        Enter(second, firstWind);
        Assert.True(second.particleSystem.isPlaying);
        // The first object's wind is expected through 61 more frames, then off with its collider
        // disabled on the next.
        Frames(61);
        Assert.True(first.particleSystem.isPlaying);
        Frames(1);
        Assert.False(first.particleSystem.isPlaying || firstWind.enabled);
    }

    RabbitRunaway Rabbit()
    {
        RabbitRunaway rabbit = Make<RabbitRunaway>("Rabbit", "Rabbit");
        rabbit.gameObject.AddComponent<Animator>();
        rabbit.gameObject.AddComponent<NavMeshAgent>();
        rabbit.gameObject.AddComponent<CapsuleCollider>();
        rabbit.Player = player;
        return rabbit;
    }

    [Fact]
    public void RabbitRunsAwayFromThePlayer()
    {
        Animator rabbit = Rabbit().GetComponent<Animator>();
        // With the rabbit at the origin, the expected destination (-1, 0, -2) is the player's (1,
        // 0, 2) mirrored through it, so the rabbit runs straight away. The player about 2.24 off
        // sets it moving; 4 off leaves it still.
        player.transform.position = new Vector3(1, 0, 2);
        Frames(1);
        Assert.True(rabbit.GetBool("isMoving"));
        Assert.Equal(new Vector3(-1, 0, -2), rabbit.GetComponent<NavMeshAgent>().destination);
        player.transform.position = new Vector3(4, 0, 0);
        Frames(1);
        Assert.False(rabbit.GetBool("isMoving"));
    }

    [Fact]
    public void WetMudStopsTheRabbit()
    {
        RabbitRunaway rabbit = Rabbit();
        Collider water = SpellObject("Water", "WaterSpell").GetComponent<Collider>();
        DebugOrb orb = Make<DebugOrb>("Orb", "BlueOrb");
        MatschColliderScript mud = Make<MatschColliderScript>("Matsch");
        Material dry = new Material();
        mud.gameObject.AddComponent<MeshRenderer>().material = dry;
        mud.matsch = mud.gameObject;
        mud.wetMatschMat = new Material();
        player.transform.position = new Vector3(1, 0, 0);
        Frames(1);
        // Neither the rabbit nor a water spell whose renderer is off wets dry mud; once the water
        // is visible, the mud takes the wet material.
        Enter(mud, rabbit.GetComponent<Collider>());
        Enter(mud, water);
        Assert.True(rabbit.enabled && rabbit.GetComponent<Animator>().GetBool("isMoving"));
        Assert.False(mud.isWet);

        water.GetComponent<MeshRenderer>().enabled = true;
        Enter(mud, water);
        Assert.Equal(mud.wetMatschMat, mud.GetComponent<MeshRenderer>().material);
        // A rabbit entering wet mud gets speed 0, its script disabled and isMoving cleared.
        Enter(mud, rabbit.GetComponent<Collider>());
        Assert.Equal(0, rabbit.GetComponent<NavMeshAgent>().speed);
        Assert.False(rabbit.enabled || rabbit.GetComponent<Animator>().GetBool("isMoving"));
        // The orb's Start cleared DebugOrb's flag, and this test never calls setActive. So this
        // pick-up is expected to work only because the steps above made the orb collectable.
        Enter(orb);
        Press(KeyCode.F);
        Assert.False(orb.gameObject);

        // The mud is expected wet 1798 frames on, about half a minute, then dry with its old
        // material.
        Frames(1798);
        Assert.True(mud.isWet);
        Frames(1);
        Assert.False(mud.isWet);
        Assert.Equal(dry, mud.GetComponent<MeshRenderer>().material);

        // The orb is gone now: mud that starts without one still stops the rabbit.
        rabbit.GetComponent<NavMeshAgent>().speed = 3.5f;
        // Speed was set back to 3.5, so a 0 below comes from this second mud, which has no wet
        // material set.
        MatschColliderScript bare = Make<MatschColliderScript>("Matsch");
        bare.gameObject.AddComponent<MeshRenderer>();
        bare.matsch = bare.gameObject;
        Frames(1);
        Enter(bare, water);
        Enter(bare, rabbit.GetComponent<Collider>());
        Assert.Equal(0, rabbit.GetComponent<NavMeshAgent>().speed);
    }

    /// <summary>
    /// Makes an inventory with four rock barriers: Rock0 and Rock1 for the second puzzle, Rock2 and
    /// Rock3 for the third.
    /// </summary>
    static List<GameObject> Barriers()
    {
        InventoryScript inventory = Make<InventoryScript>("Inventory");
        List<GameObject> rocks = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            rocks.Add(Make<MeshRenderer>("Rock" + i).gameObject);
            rocks[i].AddComponent<CapsuleCollider>();
        }
        inventory.barrierSecondPuzzleFirstRock = rocks[0];
        inventory.barrierSecondPuzzleSecondRock = rocks[1];
        inventory.barrierThirdPuzzleFirstRock = rocks[2];
        inventory.barrierThirdPuzzleSecondRock = rocks[3];
        return rocks;
    }

    // Renderer and collider of each rock, 1 where enabled.
    static string Standing(List<GameObject> rocks)
    {
        return string.Concat(rocks.Select(r => (r.GetComponent<MeshRenderer>().enabled ? "1" : "0") + (r.GetComponent<Collider>().enabled ? "1" : "0")));
    }

    [Fact]
    public void OrbsClearTheirBarriers()
    {
        List<GameObject> rocks = Barriers();
        DebugOrb orb = Make<DebugOrb>("Orb", "BlueOrb");
        Frames(1);
        Enter(orb);
        // Before setActive, F leaves the orb in place and uncollected; afterwards F collects the
        // blue orb, plays Plop and destroys it.
        Press(KeyCode.F);
        Assert.True(orb.gameObject);
        Assert.False(InventoryScript.getOrbStatus(orb.gameObject));

        DebugOrb.setActive();
        Press(KeyCode.F);
        Assert.True(InventoryScript.getBlueOrbStatus() && Playing("Plop"));
        Assert.False(orb.gameObject);
        Frames(1);
        // One frame on, "11110000" reads two characters per rock, so Rock0 and Rock1 stand and
        // Rock2 and Rock3 are hidden.
        Assert.Equal("11110000", Standing(rocks));

        GameObject unknown = Make<Transform>("Stone", "Stone").gameObject;
        InventoryScript.switchOrb(unknown);
        Assert.False(InventoryScript.getOrbStatus(unknown) || InventoryScript.getGreenOrbStatus() || InventoryScript.getPinkOrbStatus());
        rocks = Barriers();
        // The new barriers get a frame before the green orb arrives; the expected "00001111" has
        // the second-puzzle rocks cleared and the third-puzzle rocks standing.
        Frames(1);
        GameObject green = Make<Transform>("GreenOrb", "GreenOrb").gameObject;
        InventoryScript.switchOrb(green);
        Frames(1);
        Assert.True(InventoryScript.getOrbStatus(green));
        Assert.Equal("00001111", Standing(rocks));
    }

    [Fact]
    public void IntroSlideshow()
    {
        IntroCutsceneScript intro = Make<IntroCutsceneScript>("Intro");
        intro.container = new GameObject("Slides");
        intro.container.SetActive(false);
        intro.audioSource = intro.gameObject.AddComponent<AudioSource>();
        // Slide1 has a clip and cannot be skipped; Slide2 has no clip and can be.
        intro.slides = new List<IntroCutsceneScript.Slide>
        {
            new IntroCutsceneScript.Slide { slide = new GameObject("Slide1"), clip = new AudioClip() },
            new IntroCutsceneScript.Slide { slide = new GameObject("Slide2"), canBeSkipped = true }
        };
        intro.slides.ForEach(s => s.slide.SetActive(false));
        int finished = 0;
        intro.onFinished = new UnityEvent();
        intro.onFinished.AddListener(() => finished++);
        intro.showOnStart = true;
        Frames(1);
        Assert.True(intro.container.activeSelf && intro.slides[0].slide.activeSelf && intro.audioSource.isPlaying);
        Frames(100);
        // Continue is ignored on the unskippable first slide at frame 101; by frame 246 the intro
        // has moved to the second slide by itself.
        intro.OnContinueButton();
        Assert.True(intro.slides[0].slide.activeSelf);
        Frames(145);
        Assert.False(intro.slides[0].slide.activeSelf);
        Assert.True(intro.slides[1].slide.activeSelf);

        // Even the skippable slide ignores Continue at once, yet takes it 65 frames later, hiding
        // the slide and the container.
        intro.OnContinueButton();
        Assert.True(intro.slides[1].slide.activeSelf);
        Frames(65);
        intro.OnContinueButton();
        Assert.False(intro.slides[1].slide.activeSelf || intro.container.activeSelf);
        Frames(300);
        Assert.Equal(1, finished);
    }
}
