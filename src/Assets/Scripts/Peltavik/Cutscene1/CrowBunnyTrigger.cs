/*
 * Starts the bunny dialogue on the first F press inside this trigger and shows the next sentence
 * on each later press; leaving the trigger resets it, so the next press starts over.
 */
using UnityEngine;

public class CrowBunnyTrigger : MonoBehaviour
{


    public Dialogue dialogueBunny;

    bool inRange = false;

    bool engaged = false;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueBunny);
        engaged = true;

    }


    private void OnTriggerEnter(Collider other)
    {
        inRange = true;

    }

    /// <summary>
    /// Any collider leaving clears both flags, so a re-entry restarts the conversation instead of
    /// continuing it.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        inRange = false;
        engaged = false;

    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange && engaged == false)
        {
            TriggerDialogue();

        }

        else if (Input.GetKeyDown(KeyCode.F) && inRange && engaged == true)
        {
            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }
    }
}
