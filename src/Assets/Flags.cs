using UnityEngine;

/// <summary>
/// Item flags on the player. LoadingScene2Script reads both before loading the forest level.
/// </summary>
public class Flags : MonoBehaviour
{
    public bool bookCollected;
    public bool wandCollected;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
