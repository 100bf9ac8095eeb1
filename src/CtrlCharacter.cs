/*
 * An empty component with no fields or code of its own.
 */
using UnityEngine;

public class CtrlCharacter : MonoBehaviour
{
}
