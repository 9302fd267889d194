using UnityEngine;

/// <summary>
/// Base of the scripts that follow the game's language; the language picker calls
/// OnLanguageChanged with the text in the new language.
/// </summary>
public abstract class Observer : MonoBehaviour
{
    public abstract void OnLanguageChanged(string value);
}
