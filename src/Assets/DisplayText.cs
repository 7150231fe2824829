using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplayText : MonoBehaviour
{

    public GameObject textpanel;
    public Text text;
    public float textDuration = 4;
    public float currentTime = 0;

    /// <summary>
    /// Copies the text out of the given Text, then hides the panel after time seconds.
    /// </summary>
    public void ShowText(Text stuff, int time = 5)
    {
        textpanel.SetActive(true);
        text.text = stuff.text;
        // Each call starts its own timer, so an earlier, shorter timer can hide a later text
        // early.
        StartCoroutine(WaitForText(time));
    }

    IEnumerator WaitForText(int time)
    {
        yield return new WaitForSeconds(time);
        textpanel.SetActive(false);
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
