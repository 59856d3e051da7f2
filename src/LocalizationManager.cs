/// <summary>
/// A singleton kept across scene loads; its Init does nothing.
/// </summary>
public class LocalizationManager : Singleton1<LocalizationManager>
{
    public void Init()
    {
    }
}
