using UnityEngine;

public class CrowBunnyTrigger : MonoBehaviour
{


    public Dialogue dialogueBunny;

    bool inRange4 = false;

    bool engaged = false;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueBunny);
        engaged = true;

    }


    private void OnTriggerEnter(Collider other)
    {
        inRange4 = true;

    }

    private void OnTriggerExit(Collider other)
    {
        inRange4 = false;
        engaged = false;

    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange4 && engaged == false)
        {
            TriggerDialogue();

        }

        else if (Input.GetKeyDown(KeyCode.F) && inRange4 && engaged == true)
        {
            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }
    }
}
