/*
 * Pressing E while the wind spell is not active shows this object's mesh and enables its collider
 * for duration seconds, greys the UI image and plays a sound. The static WaterSpellIsActive lets
 * other scripts read that state.
 */
using UnityEngine;

public class WaterSpell : MonoBehaviour
{
    public int duration = 1;
    public static bool WaterSpellIsActive = false;

    public UnityEngine.UI.Image UI;
    private int count = 0;
    private MeshRenderer meshRenderer;
    private BoxCollider collider;
    // Start is called before the first frame update
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        collider = GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && !WindSpell.windSpellIsActive)
        {
            meshRenderer.enabled = true;
            collider.enabled = true;
            WaterSpellIsActive = true;
            UI.color = Color.grey;
            count = 0;
            
            FindObjectOfType<AudioManager>().Play("WaterSpell");
        }

        if (WaterSpellIsActive)
        {
            
            count++;
            // Counts frames: with duration 1 the spell ends after 60 Update calls, one second at
            // 60 frames per second. A new E press sets count back to 0.
            if(count>=60*duration)
            {
                meshRenderer.enabled = false;
                collider.enabled = false;
                WaterSpellIsActive = false;
                UI.color = Color.white;
            }
        }
    }
}
