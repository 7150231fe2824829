/*
 * Pressing F inside this trigger plays one of the Meow sounds and shows the Text on this object in
 * the shared panel for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputText : MonoBehaviour
{


    public GameObject textPanel;

    bool displayed = false;

    public Text displayedText;

    bool inRange = false;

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

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange == true)
        {
            // Random.Range with int arguments excludes the upper bound, so the name is Meow1
            // through Meow4.
            FindObjectOfType<AudioManager>().Play("Meow"+Random.Range(1, 5).ToString());
            displayedText = this.gameObject.GetComponent<Text>();
            textPanel.GetComponent<DisplayText>().ShowText(displayedText, 2);

        }
    }
    
}
