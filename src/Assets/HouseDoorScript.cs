/*
 * Opens a door once per visit: F inside the trigger sets the door Animator's isOpening flag and
 * plays an opening sound, and leaving the trigger clears that flag, playing a closing sound only
 * if the door was opened.
 */
using UnityEngine;

public class HouseDoorScript : MonoBehaviour
{

    Animator _doorAnim;

    bool inRange = false;
    bool opened = false;

    private void OnTriggerEnter(Collider other)
    {
        inRange = true;
    }

    private void OnTriggerExit(Collider other)
    {
        inRange = false;
        _doorAnim.SetBool("isOpening", false);
        if (opened == true)
        {
            FindObjectOfType<AudioManager>().Play("InDoorClose");
        }
       
        opened = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The animated door is expected to be the first child of this object's parent.
        _doorAnim = transform.parent.GetChild(0).GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (opened == false && Input.GetKeyDown(KeyCode.F) && inRange == true)
        {
            _doorAnim.SetBool("isOpening", true);
            FindObjectOfType<AudioManager>().Play("DoorOpen");
            opened = true;
        }
    }


}
