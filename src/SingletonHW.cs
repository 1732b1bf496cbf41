/// <summary>
/// 非继承MonoBehavior的单例基类 
/// </summary>
public class ISingleton
{

}

public class SingletonHW<T> : ISingleton where T : ISingleton, new()
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            // Created lazily with the parameterless constructor on first access; one shared
            // instance per T.
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
