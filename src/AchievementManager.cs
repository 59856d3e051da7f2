/// <summary>
/// A singleton kept across scene loads; its Init does nothing.
/// </summary>
public class AchievementManager : Singleton1<AchievementManager>
{
    public void Init()
    {
    }
}
