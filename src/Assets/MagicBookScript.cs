using UnityEngine;

public class MagicBookScript : MonoBehaviour
{
    public GameObject player;
    public GameObject magicBook;

    bool pickupable = false;

    /// <summary>
    /// Any collider in the trigger makes the book pickupable, not only the player.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        pickupable = true;
    }

    private void OnTriggerExit(Collider other)
    {
        pickupable = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(pickupable == true && Input.GetKeyDown(KeyCode.F))
        {
            // Sets the flag and plays the sound before the book object is destroyed.
            player.GetComponent<Flags>().bookCollected = true;
            FindObjectOfType<AudioManager>().Play("Plop");
            Destroy(magicBook);
        }
    }
}
