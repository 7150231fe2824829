using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene2Script : MonoBehaviour
{
    public GameObject player;

    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering runs the check. The forest loads only when both flags are set on
        // the player.
        if(player.GetComponent<Flags>().bookCollected && player.GetComponent<Flags>().wandCollected)
        {
            SceneManager.LoadScene("level 2 forest");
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
