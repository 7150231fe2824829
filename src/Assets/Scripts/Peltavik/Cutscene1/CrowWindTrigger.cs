using UnityEngine;

public class CrowWindTrigger : MonoBehaviour
{
    public Dialogue dialogueWind;

    bool inRange2 = false;

    bool engaged = false;


    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueWind);
        engaged = true;

    }


    private void OnTriggerEnter(Collider other)
    {
        inRange2 = true;

    }

    private void OnTriggerExit(Collider other)
    {
        inRange2 = false;
        engaged = false;

    }

    public void Update()
    {   
        if (Input.GetKeyDown(KeyCode.F) && inRange2 && engaged == false)
        {
            TriggerDialogue();

        }

        else if (Input.GetKeyDown(KeyCode.F) && inRange2 && engaged == true)
        {
            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }
    }
}
