/// <summary>
/// A serializable class with no fields, so it stores no settings.
/// </summary>
[System.Serializable]
public class MainSceneManagerSettings
{
}
