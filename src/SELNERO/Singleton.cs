/*
 * Gives each type T one shared instance, which the static constructor creates through T's
 * parameterless constructor, public or not.
 */
using System;

namespace SELNERO
{
public class Singleton<T>
{
    protected static readonly T ms_instance;
    static Singleton()
    {
        //调用无参构造函数
        ms_instance = (T)Activator.CreateInstance(typeof(T), true);
    }

    public static T Instance
    {
        get{ return ms_instance; }
    }

    protected Singleton()
    {

    }

}
}
