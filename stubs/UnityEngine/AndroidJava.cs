// Stand-in for the Unity engine's Java bridge: AndroidJavaObject and AndroidJavaClass reach the stand-in class of
// that Java name (in stubs/gamead) and its static fields and methods.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly Type type;
        protected readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
            : this(Find(className), null)
        {
            instance = Activator.CreateInstance(type, args);
        }

        AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        static Type Find(string className)
        {
            Type t = typeof(AndroidJavaObject).Assembly.GetType(className);
            if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
            return t;
        }

        FieldInfo Field(string name)
        {
            FieldInfo f = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (f == null) throw new Exception("java.lang.NoSuchFieldError: " + name);
            return f;
        }

        public void SetStatic<T>(string fieldName, T value) { Field(fieldName).SetValue(null, value); }

        public T GetStatic<T>(string fieldName)
        {
            object v = Field(fieldName).GetValue(null);
            if (typeof(T) == typeof(AndroidJavaObject)) v = new AndroidJavaObject(v.GetType(), v);
            return (T)v;
        }

        public void Call(string methodName, params object[] args)
        {
            MethodInfo m = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (m == null || m.GetParameters().Length != args.Length) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            m.Invoke(instance, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
