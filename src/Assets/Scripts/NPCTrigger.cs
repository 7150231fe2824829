/*
 * Starts this NPC's dialogue on the first F press in range and advances it on later presses, until
 * leaving the trigger resets the engagement. The first dialogue also calls Progress.addStatus and
 * enables the standard UI, and statusSet makes that happen only once per component.
 */
using UnityEngine;

public class NPCTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    public Canvas _standartui;

    bool inRange = false;
    bool engaged = false;

    bool statusSet = false;
    
        public void TriggerDialogue()
        {
            FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
            if (!statusSet)
            {
                Progress.addStatus();
                _standartui.enabled = true;
                statusSet = true;
            }
            
            engaged = true;

        }


        private void OnTriggerEnter(Collider other)
        {
            inRange = true;

        }

        private void OnTriggerExit(Collider other)
        {
            inRange = false;
            // Clearing engaged makes the next visit start the dialogue over.
            engaged = false;

        }

        public void Update()
        { 
            if (Input.GetKeyDown(KeyCode.F) && inRange == true && engaged == false)
            {
                TriggerDialogue();

            }

            else if (Input.GetKeyDown(KeyCode.F) && inRange == true && engaged == true)
            {
                FindObjectOfType<DialogueManager>().DisplayNexSentence();
            }
        }
}
