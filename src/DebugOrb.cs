using UnityEngine;

public class DebugOrb : MonoBehaviour
{
    /// <summary>
    /// Static: setActive enables every orb at once, and any orb's Start turns all of them off
    /// again.
    /// </summary>
    static bool isActive = false;

    bool inRange = false;

    public static void setActive()
    {
        isActive = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        inRange = true;
    }

    private void OnTriggerExit(Collider other)
    {
        inRange = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        isActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isActive && inRange && Input.GetKeyDown(KeyCode.F))
        {
            InventoryScript.switchOrb(gameObject);
            FindObjectOfType<AudioManager>().Play("Plop");
            // Destroyed only after switchOrb has been given the object.
            Destroy(gameObject);
        }
    }
}
