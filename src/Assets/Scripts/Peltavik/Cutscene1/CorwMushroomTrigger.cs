using UnityEngine;

public class CorwMushroomTrigger : MonoBehaviour
{
    public Dialogue dialogueMushroom;

    bool inRange3 = false;

    bool engaged = false;


    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueMushroom);
        engaged = true;

    }


    private void OnTriggerEnter(Collider other)
    {
        inRange3 = true;

    }

    private void OnTriggerExit(Collider other)
    {
        inRange3 = false;
        engaged = false;

    }


    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange3 && engaged == false)
        {
            TriggerDialogue();

        }

        else if (Input.GetKeyDown(KeyCode.F) && inRange3 && engaged == true)
        {
            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }
    }
}
