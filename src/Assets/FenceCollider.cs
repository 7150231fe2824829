/*
 * Lets the player open and close a fence by pressing F inside this trigger zone. The fence
 * Animator's isOpen flag is toggled and then read back to decide whether to disable the
 * BoxCollider, so the player can pass, and which sound to play. The zone flag is set and cleared
 * only for colliders that carry a FirstPersonController.
 */
using UnityEngine;
using UnityEngine.AI;

public class FenceCollider: MonoBehaviour
{
    public GameObject fence;

    private Collider _fenceCollider;
    private bool _inZone;
    private Animator _animator;

    void Start()
    {
        _inZone = false;
        _fenceCollider = fence.GetComponent<BoxCollider>();
        _animator = fence.GetComponent<Animator>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && _inZone)
        {

            _animator.SetBool("isOpen", !_animator.GetBool("isOpen"));
            if (!_animator.GetBool("isOpen"))
            {
                _fenceCollider.enabled = true;
                FindObjectOfType<AudioManager>().Play("DoorClose");
            }
            else
            {
                _fenceCollider.enabled = false;
                FindObjectOfType<AudioManager>().Play("DoorOpen");
            }
                
        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<FirstPersonController>())
        {
            _inZone = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<FirstPersonController>())
        {
            _inZone = false;
        }
    }
}
