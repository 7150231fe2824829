/*
 * Shows the canvas named InputUI while the player is inside this trigger, and hides it again on
 * leaving or on the first F press inside. Only colliders with a FirstPersonController count.
 */
using UnityEngine;

public class UITriggerF : MonoBehaviour
{
    bool inRange;
    private bool uiActive;

    private Canvas interactionCanvas;
    
    // Start is called before the first frame update
    void Start()
    {
        interactionCanvas = GameObject.Find("InputUI").GetComponent<Canvas>();       
    }

    // Update is called once per frame
    void Update()
    {
        // uiActive stops later F presses from hiding the canvas again; it only comes back when the
        // player re-enters.
        if (Input.GetKeyDown(KeyCode.F) && inRange && uiActive)
        {
            interactionCanvas.enabled = false;
            uiActive = false;
        }
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<FirstPersonController>() != null)
        {   
            interactionCanvas.enabled = true;
            inRange = true;
            uiActive = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<FirstPersonController>() != null)
        {
            interactionCanvas.enabled = false;
            inRange = false;
            uiActive = false;
        }
    }
}
