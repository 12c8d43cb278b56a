/*
 * An empty component with no fields or methods, used only as a tag on objects.
 */
using UnityEngine;

public class Npc : MonoBehaviour
{
}
