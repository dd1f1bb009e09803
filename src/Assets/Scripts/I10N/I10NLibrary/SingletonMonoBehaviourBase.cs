using UnityEngine;

namespace I10NLibrary.Extensions
{
    /// <summary>
    /// One component per type: the one whose Awake ran first, else a new persistent object carrying it.
    /// </summary>
    public abstract class SingletonMonoBehaviourBase<T> : ExtendedMonoBehaviour where T : SingletonMonoBehaviourBase<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }

        protected void Awake()
        {
            if (instance == null)
            {
                instance = (T)this;
            }
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }
    }
}
