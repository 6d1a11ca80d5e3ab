using UnityEngine;

/// <summary>
/// Game settings kept as the asset Resources/GameConfig.
/// </summary>
public class GameConfig : ScriptableObject
{
    public string UrlRate;
}
