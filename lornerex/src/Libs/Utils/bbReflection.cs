/*
 * Reads and writes public properties chosen by name through reflection, and compares arbitrary
 * objects with nulls allowed. The SetProp overloads swallow every exception, so a missing property
 * or failed conversion leaves the target unchanged; GetProp, GetPropertyValue and SetPropertyValue
 * let errors surface, the latter two with their own message for a missing property.
 */
using System;
using System.Data;
using System.Reflection;

namespace lornerex.Libs.Utils
{
    public class bbReflection
    {
        /// <summary>
        /// The string is stored as is when the property type's name matches the first string;
        /// otherwise a static method found by name builds the value, called on the base type with
        /// (property type, string) when the base type's name matches the second string, else on the
        /// property type with (string).
        /// </summary>
        public static void SetProp(object target, string propname, string propvalue)
        {
            try
            {
                PropertyInfo propinfo = target.GetType().GetProperty(propname);
                Type proptype = propinfo.PropertyType;
                if (proptype.Name == d.dp.TYPE("206CFC")) propinfo.SetValue(target, propvalue, null);
                else
                {
                    if (proptype.BaseType.Name == d.dp.TYPE("206EC6"))
                    {
                        Type[] typeArray = new Type[] { typeof(Type), typeof(string) };
                        var methodInfo = proptype.BaseType.GetMethod(d.dp.TYPE("206E02"), typeArray);
                        object[] objArray = new object[] { proptype, propvalue };
                        object obj = methodInfo.Invoke(null, objArray);
                        propinfo.SetValue(target, obj, null);
                    }
                    else
                    {
                        Type[] typeArray = new Type[] { typeof(string) };
                        var methodInfo = proptype.GetMethod(d.dp.TYPE("206E02"), typeArray);
                        object[] objArray = new object[] { propvalue };
                        object obj = methodInfo.Invoke(null, objArray);
                        propinfo.SetValue(target, obj, null);
                    }
                }
            }
            catch
            {
            }
        }

        public static void SetProp(object target, string propname, object value)
        {
            try
            {
                PropertyInfo propinfo = target.GetType().GetProperty(propname);
                propinfo.SetValue(target, value, null);
            }
            catch
            {
            }
        }

        public static string GetProp(object obj, string propname)
        {
            // A missing property or a null value ends in a NullReferenceException.
            PropertyInfo propinfo = obj.GetType().GetProperty(propname);
            return propinfo.GetValue(obj, null).ToString();
        }

        public static object GetPropertyValue(object obj, string propname)
        {
            PropertyInfo propinfo = obj.GetType().GetProperty(propname);
            if (propinfo == null) throw new Exception(d.dp.TYPE("207031") + propname + d.dp.TYPE("207133") + obj.GetType().ToString() + d.dp.TYPE("207001"));

            return propinfo.GetValue(obj, null);
        }

        public static object GetPropertyValueOrNull(object obj, string propname, out bool found)
        {
            // found tells a missing property (false) apart from one whose value is null (true).
            found = false;

            PropertyInfo propinfo = obj.GetType().GetProperty(propname);
            if (propinfo == null) return null;

            found = true;
            return propinfo.GetValue(obj, null);
        }

        public static void SetPropertyValue(object obj, string propname, object value)
        {
            PropertyInfo propinfo = obj.GetType().GetProperty(propname);
            if (propinfo == null)
                throw new Exception(d.dp.TYPE("207031") + propname + d.dp.TYPE("207133") + obj.GetType().ToString() + d.dp.TYPE("207001"));

            // Exact runtime type comparison, so a subclass value also goes through
            // bbConvert.ConvertValue with default parameters; a null value throws at GetType.
            if (propinfo.PropertyType != value.GetType())
            {
                propinfo.SetValue(obj, bbConvert.ConvertValue(propinfo.PropertyType, value, new bbConvert.ConvertValueParams()), null);
            }
            else
            {
                propinfo.SetValue(obj, value, null);
            }
        }
    }

    public class Comparing
    {
        /// <summary>
        /// Nulls sort first and two nulls are equal. Only values of the same runtime type that
        /// implement IComparable use CompareTo; anything else compares ToString texts, so int 5
        /// against long 10 compares "5" with "10" and returns a positive number.
        /// </summary>
        public static int CompareObjects(object a, object b)
        {
            if ((a == null) && (b == null))
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;
            if ((a.GetType() == b.GetType()) && (a is IComparable) && (b is IComparable))
                return (a as IComparable).CompareTo(b);
            else
            {
                string A = a.ToString();
                string B = b.ToString();
                return A.CompareTo(B);
            }

        }
    }
}
