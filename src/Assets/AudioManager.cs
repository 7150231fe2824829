/*
 * Builds one AudioSource per configured Sound at wake-up, then picks a music theme and a footstep
 * Sound from the active scene's name and drives footstep and jump audio from keyboard input each
 * frame. Play and Stop look sounds up by exact name, so this script and the scripts that find this
 * component depend on those names matching entries in the sounds array. The footsteps flag makes
 * the footstep loop start once on the first movement key press and stop when no movement key is
 * held. A jump mutes the footstep source until a frame counter and a grounded check let it back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{

    public GameObject Player; 
    public Sound[] sounds;

    public bool footsteps;

    public bool jumped;

    public Sound footstepSound;
    /// <summary>
    /// Frames counted since a jump; reset to 0 once the player is grounded after more than 60 of
    /// them.
    /// </summary>
    public int wait;

    Scene scene;

    public int scenerie;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            // Each Sound gets its own AudioSource on this GameObject, with the clip, volume, pitch
            // and loop setting copied over; Play and Stop act on this source.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
            
        }

        scenerie += 1;

        
    }

    private void Start()
    {
        scene = SceneManager.GetActiveScene();
        Debug.Log(scene.name);
        if(scene.name == "level_1_house")
        {
            Play("HouseTheme");

            footstepSound = Array.Find(sounds, sound => sound.name == "InDoorFootsteps");
        }

        if(scene.name == "level 2 forest")
        {
            Play("Theme");

            footstepSound = Array.Find(sounds, sound => sound.name == "OutDoorFootsteps");
        }
    }

    private void Update()
    {
        // GetKeyDown is true only on the press frame, and the footsteps flag keeps a second
        // movement key from restarting a sound that is already playing.
        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D))
        {
            if (footsteps == false)
            {
                if(scene.name == "level_1_house")
                {
                    Play("InDoorFootsteps");
                }
                else if(scene.name == "level 2 forest")
                {
                    Play("OutDoorFootsteps");
                }           
               
                footsteps = true;
            }   
        }

        // Stops only when all four keys are up; releasing W while D is still held keeps the
        // footsteps playing.
        if((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))==false &&  footsteps == true)
        {
            if (scene.name == "level_1_house")
            {
                Stop("InDoorFootsteps");
            }
            else if (scene.name == "level 2 forest")
            {
                Stop("OutDoorFootsteps");
            }              
            footsteps = false;
        }

        if(Input.GetKeyDown(KeyCode.LeftShift))
        {
            footstepSound.source.pitch = 1.45f;
        }
        if(Input.GetKeyUp(KeyCode.LeftShift))
        {
            footstepSound.source.pitch = 1.1f;
        }

        if(Input.GetKeyDown(KeyCode.Space) && Player.GetComponent<FirstPersonController>().isGrounded)
        {
            // Muting by volume rather than stopping leaves the footstep loop and the footsteps
            // flag as they are, so steps become audible again when the volume returns.
            footstepSound.source.volume = 0f;
            Debug.Log("Player has jumped");
            Play("JumpUp");
            jumped = true;
        }

        if(jumped == true)
        {
            wait += 1;
            // Counts Update calls, not seconds: at 60 frames per second the steps stay muted for
            // at least one second, and longer while the player is still airborne.
            if(wait > 60 && Player.GetComponent<FirstPersonController>().isGrounded)
            {
                footstepSound.source.volume = 1f;
                jumped = false;
                wait = 0;
            }
        }
    }

    public void Play (string name)
    {
        // Array.Find returns the first Sound whose name matches exactly, or null; an unknown name
        // only logs a warning.
        Sound s= Array.Find(sounds, sound => sound.name == name);

        if(s==null)
        {
            Debug.LogWarning("Sound with the name " + name + " was not found and could not be played");
            return;
        }

        s.source.Play();
    }

    public void Stop (string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            Debug.LogWarning("Sound with the name " + name + " was not found and could not be stopped");
            return;
        }

        s.source.Stop();
    }



}
