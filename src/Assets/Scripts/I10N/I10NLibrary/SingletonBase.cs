/*
 * A lazy singleton for plain classes, where the first Instance read creates T through its
 * constructor, non-public ones included, and keeps it.
 */
using System;

namespace I10NLibrary.Extensions
{
    public abstract class SingletonBase<T> where T : SingletonBase<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return instance;
            }
        }
    }
}
