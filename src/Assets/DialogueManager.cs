/*
 * Shows a conversation one sentence at a time: StartDialogue opens the panel through the
 * animator's isOpen flag, queues the sentences and shows the first, and each later
 * DisplayNexSentence call shows the next until an empty queue closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{

    public Text nameText;
    public Text dialogueText;

    public Animator animator;

    private Queue<string> sentences;

    // Start is called before the first frame update
    void Start()
    {
        sentences = new Queue<string>();
    }

    public void StartDialogue (Dialogue dialogue)
    {
        animator.SetBool("isOpen", true);

        nameText.text = dialogue.name;

        // Drops sentences left over from an unfinished conversation.
        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            Debug.Log("enqueued: "+sentence);
            sentences.Enqueue(sentence);
        }

        DisplayNexSentence();
    }

    public void DisplayNexSentence()
    {
        if(sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        Debug.Log(sentence);
        dialogueText.text = sentence;
    }

    void EndDialogue()
    {
        animator.SetBool("isOpen", false);
    }
}
