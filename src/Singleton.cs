/// <summary>
/// Base of the game's managers: the first read of Instance creates the manager and then runs its
/// OnStart once, so OnStart may already use Instance.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
                (instance as Singleton<T>).OnStart();
            }
            return instance;
        }
    }

    public virtual void OnStart()
    {
    }
}
