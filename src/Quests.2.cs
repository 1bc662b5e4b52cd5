using UnityEngine;

/// <summary>
/// Empty component with no fields or behaviour; it only exists to be attached.
/// </summary>
public class Quests : MonoBehaviour
{
}
