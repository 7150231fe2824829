/*
 * Makes a patch of mud wet when the water spell's trigger enters it while the spell's mesh is
 * showing, swapping in the wet material for a fixed number of frames before it restores the
 * original. While the mud is wet, a collider tagged Rabbit entering stops the rabbit: its agent
 * speed is set to zero, its animator's isMoving is cleared and its RabbitRunaway script is
 * disabled. If a BlueOrb-tagged object was found at start, DebugOrb.setActive is called as well.
 * Scene objects are found by tag once, in Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class MatschColliderScript : MonoBehaviour
{
    public GameObject matsch;

    public Material wetMatschMat;

    /// <summary>
    /// How much time the matsch has become wet, and how long will it be wet for
    /// </summary>
    private int wetTime;

    private MeshRenderer matschMeshRenderer;

    private GameObject rabbit;

    public bool isWet;
    private bool _inZone;
    //counter
    int _count;
    private GameObject _waterSpell;
    private MeshRenderer _waterMeshRenderer;
    private bool _iswaterMeshRendererNotNull;
    private Material _oldMaterial;
    
    private GameObject _orbRabbit;

    private Transform _orbParent;

    void Start()
    {
        _inZone = false;
        isWet = false;
        // 30 seconds times 60 gives 1800 Update calls; the count is in frames, so the real time
        // depends on the frame rate.
        wetTime = 30; //remain wet for 30 seconds
        wetTime *= 60;
        _count = 0;
        _waterSpell = GameObject.FindWithTag("WaterSpell");
        _waterMeshRenderer = _waterSpell.GetComponent<MeshRenderer>();
        _iswaterMeshRendererNotNull = _waterMeshRenderer != null;
        rabbit = GameObject.FindGameObjectWithTag("Rabbit");
        matschMeshRenderer = matsch.GetComponent<MeshRenderer>();
        // Saved before any swap so Update can restore it when the wet time runs out.
        _oldMaterial = matschMeshRenderer.material;
        _orbRabbit = GameObject.FindGameObjectWithTag("BlueOrb");
        if(_orbRabbit!=null){
            Debug.Log("Orb rabbit is not null");
        }
        else{
            Debug.Log("Orb rabbit is NULL");
        }

        _orbParent = _orbRabbit != null ? _orbRabbit.GetComponentInParent<Transform>() : null;
    }

    void Update()
    {
        if (isWet)
        {
            // With wetTime 1800 the material reverts on the 1801st wet frame; a new wetting during
            // that time does not reset _count.
            if (_count < wetTime)
            {
                _count++;
            }
            else
            {
                matschMeshRenderer.material = _oldMaterial; //change material back
                isWet = false;
                _count = 0; // reset
            }
        }
    }

    /// <summary>
    /// Parameter names are hashed once, so SetBool takes an int id instead of looking up a string.
    /// </summary>
    private static readonly int IsMoving = Animator.StringToHash("isMoving");
    private static readonly int IsActive = Animator.StringToHash("isActive");

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.name);
        // The rabbit acted on is the one found by tag in Start, not necessarily the collider that
        // entered.
        if (other.CompareTag("Rabbit") && isWet)
        {
            Debug.Log("Fine until now");
            Debug.Log("Should die position orb: "+(_orbParent != null ? _orbParent.position.ToString() : "none"));

            rabbit.GetComponent<NavMeshAgent>().speed = 0;
            rabbit.GetComponent<Animator>().SetBool(IsMoving, false);
            rabbit.GetComponent<RabbitRunaway>().enabled = false;
            if(_orbRabbit != null){
                DebugOrb.setActive();
            }
            
        }

        if (other.CompareTag("WaterSpell"))
        {
            _inZone = true;     
            // Only a visible spell wets the mud, so an entry after WaterSpell hides its mesh does
            // nothing.
            if (_iswaterMeshRendererNotNull && _waterMeshRenderer.enabled)
            {
                    matschMeshRenderer.material = wetMatschMat;
                    isWet = true;
            }
        }
    }
    
    private void OnTriggerExit(Collider other)
    {   
        if (other.CompareTag("WaterSpell"))
        {
            _inZone = false;
        }
    }

    public bool IsWet => isWet;
    
}
