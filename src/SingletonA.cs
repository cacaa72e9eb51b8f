using System;

/// <summary>
/// One lazily made instance of T, made through T's private constructor.
/// </summary>
public class SingletonA<T> where T : class
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return m_instance;
        }
    }
}
