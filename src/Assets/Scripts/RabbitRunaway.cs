/*
 * Makes this NavMeshAgent flee while the player is within EnemyDistanceRun, by steering it to a
 * point directly away from the player, and sets the animator's isMoving flag to match.
 */
using UnityEngine;
using UnityEngine.AI;

public class RabbitRunaway : MonoBehaviour
{
    public float EnemyDistanceRun = 4.0f; //distance it will run

    private NavMeshAgent _agent;

    public GameObject Player;

    private string animationTag = "isMoving";
    private Animator _animator;

    // Start is called before the first frame update
    void Start()
    {
        _animator = GetComponent<Animator>();
        _agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, Player.transform.position) < EnemyDistanceRun)
        {
            // The target lies one player-to-rabbit offset beyond the rabbit: with the player 3
            // units west, the rabbit heads for a point 3 units east of where it stands.
            Vector3 dirToPlayer = transform.position - Player.transform.position;

            Vector3 newPos = transform.position + dirToPlayer;

            _agent.SetDestination(newPos);
            
            if (!_animator.GetBool(animationTag))
            {
                _animator.SetBool(animationTag, true);
            }
        }
        else 
        {
            _animator.SetBool(animationTag, false);
        }
    }
}
