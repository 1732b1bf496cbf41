/*
 * Gives each MonoBehaviour subclass T one shared instance. The Instance getter finds an existing
 * component in the scene or creates a host GameObject for it. Awake then removes any other copy
 * that appears.
 */
using UnityEngine;

public class SingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _Instance;
    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                //实例获取方案一：在场景中查找已有实例               
                _Instance = FindObjectOfType<T>();
                if (_Instance == null)
                {
                    //实例获取方案二：新建一个GameObject，将单例绑定上去，并作为该GameObject的组件
                    _Instance = new GameObject(typeof(T).Name).AddComponent<T>();

                }

            }
            return _Instance;
        }
    }

    //防止自实例对象多次出现的情况
    protected virtual void Awake()
    {
        //保证对象实例只被实例化一次
        if (this != Instance)
        {

            // Reading Instance may find or create the first copy, so any other copy loses its
            // component and its whole GameObject; subclasses overriding Awake must call base.Awake
            // to keep this check.
            var target = this.gameObject;
            Destroy(this);
            Destroy(target);
            Debug.LogWarning("has instance destory " + typeof(T).Name);
            return;
        }
    }
}
