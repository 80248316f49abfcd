/*
 * Declares an empty component type with no members.
 */
using UnityEngine;

public class SkipLevel_BM : MonoBehaviour
{
}
