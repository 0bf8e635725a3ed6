/*
 * Extension method that returns a shallow copy of any class instance: fields are copied, and
 * reference fields still point to the same objects. Null gives null.
 */
using System.Reflection;

namespace SimpleMP3Cutter
{
    public static class CloneClass
    {
        public static T CloneObject<T>(this T obj) where T : class
        {
            if (obj == null)
                return null;

            // MemberwiseClone is protected on object, so it is looked up with NonPublic.
            System.Reflection.MethodInfo inst = obj.GetType().GetMethod("MemberwiseClone",
                BindingFlags.NonPublic | BindingFlags.Instance);

            if (inst != null)
                return (T)inst.Invoke(obj, null);

            MethodInfo cloneObjectInst = obj.GetType().GetMethod("Clone",
                BindingFlags.NonPublic | BindingFlags.Instance);

            if (cloneObjectInst != null)
            {
                return (T)cloneObjectInst.Invoke(obj, null);
            }

            return null;
        }
    }
}
