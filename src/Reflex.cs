/*
 * Reads and writes non-public instance fields and properties, and calls non-public instance
 * methods by name, all through reflection on the object's runtime type. Each member looks the name
 * up with Instance | NonPublic and then casts or passes the value straight through. A missing name
 * or a mismatched type therefore surfaces as an exception at the call.
 */
using System;
using System.Reflection;
namespace SvLib
{
    public static class Reflex
    {
        public static T GetPrivateField<T>(this object instance, string fieldname)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            // Private fields declared only on a base class are not found with these flags, and an
            // unknown name gives null, so the next line throws NullReferenceException.
            FieldInfo field = type.GetField(fieldname, flag);
            return (T)field.GetValue(instance);
        }
        public static T GetPrivateProperty<T>(this object instance, string propertyname)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            PropertyInfo property = type.GetProperty(propertyname, flag);
            return (T)property.GetValue(instance, null);
        }
        public static void SetPrivateField(this object instance, string fieldname, object value)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            FieldInfo field = type.GetField(fieldname, flag);
            field.SetValue(instance, value);
        }
        public static void SetPrivateProperty(this object instance, string propertyname, object value)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            PropertyInfo property = type.GetProperty(propertyname, flag);
            property.SetValue(instance, value, null);
        }
        public static T CallPrivateMethod<T>(this object instance, string name, params object[] param)
        {
            BindingFlags flag = BindingFlags.Instance | BindingFlags.NonPublic;
            Type type = instance.GetType();
            // A lookup by name alone throws AmbiguousMatchException when overloads share the name;
            // param is passed as the argument array.
            MethodInfo method = type.GetMethod(name, flag);
            return (T)method.Invoke(instance, param);
        }
    }
}
