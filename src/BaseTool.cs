/*
 * Empty component base for tools passed to IInteractable.Use.
 */
using UnityEngine;

public class BaseTool : MonoBehaviour { }
