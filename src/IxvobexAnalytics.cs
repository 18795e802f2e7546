using UnityEngine;

/// <summary>
/// The studio's analytics component: MainDonutGet adds it by name at start; nothing calls into it.
/// </summary>
public class IxvobexAnalytics : MonoBehaviour
{
}
