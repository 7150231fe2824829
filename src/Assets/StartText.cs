using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour
{

    public GameObject textPanel;

    bool displayed = false;

    public Text displayedText;
    private void OnTriggerEnter(Collider other)
    {
        // Fires once per object, on the first collider of any kind that enters.
        if (displayed == false)
        {
            displayedText = this.gameObject.GetComponent<Text>();
            // Integer Random.Range excludes 5, so one of Meow1 to Meow4 plays.
            int random = Random.Range(1, 5);
            FindObjectOfType<AudioManager>().Play("Meow"+random);
            textPanel.GetComponent<DisplayText>().ShowText(displayedText, 5);
            displayed = true;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
