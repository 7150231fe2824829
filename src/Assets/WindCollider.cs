/*
 * When a collider tagged normalWind, other than the particle system's own capsule collider, enters
 * this trigger, the particle system plays and its collider is enabled. Update then counts frames
 * and stops both after time*60 of them.
 */
using UnityEngine;

public class WindCollider : MonoBehaviour
{
    public ParticleSystem particleSystem;

    private Collider _particleCollider;

    public int time = 10;

    private int count;
    private bool isActive;
    // Start is called before the first frame update
    void Start()
    {
        _particleCollider = particleSystem.GetComponent<CapsuleCollider>();
        count = 0;
        isActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isActive)
        {
            // Strict greater-than: with time 10, count must pass 600, so the effect ends on the
            // 602nd active frame. Entering again while active does not reset count.
            if (count > time*60)
            {
                particleSystem.Stop();
                isActive = false;
                _particleCollider.enabled = false;
                count = 0;
            }
            else
            {
                count++;
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.tag);
        if(other.CompareTag("normalWind") && other.gameObject != _particleCollider.gameObject)
        {
            particleSystem.Play();
            _particleCollider.enabled = true;
            isActive = true;
        }
    }

   
}
