// Stand-in for the first-person controller asset: its movement and ground check belong to the asset
// and Unity's physics, which are not rebuilt. isGrounded is a plain field that the host side sets.
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
    public bool isGrounded;
}
