/*
 * Casts the wind spell on a Q press unless WaterSpell's flag is set: it enables the mesh and
 * collider, greys the icon and plays WindSpell, then undoes all but the sound after 60 × duration
 * frames.
 */
using UnityEngine;

public class WindSpell : MonoBehaviour
{
    public int duration = 1;
    public static bool windSpellIsActive = false;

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
        if (Input.GetKeyDown(KeyCode.Q) && !WaterSpell.WaterSpellIsActive)
        {
            meshRenderer.enabled = true;
            collider.enabled = true;
            windSpellIsActive = true;
            UI.color = Color.grey;
            count = 0;

            FindObjectOfType<AudioManager>().Play("WindSpell");
        }

        if (windSpellIsActive)
        {
            // The cast frame counts: with duration 1, count reaches 60 on the 60th Update
            // including the cast, which ends the spell.
            count++;
            if (count >= 60 * duration)
            {
                meshRenderer.enabled = false;
                collider.enabled = false;
                windSpellIsActive = false;
                UI.color = Color.white;
            }
        }
    }
}
