using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace lornerex
{
  namespace Reflection
  {
    /// <summary>
    /// Implements lornerex's extensions to reflection library
    /// </summary>
    public static class bbReflection
    {
      // TYPE

      /// <summary>
      /// Gets list of types from specified assembly that can be loaded (and do not return null)
      /// </summary>
      public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
      {
        // When some types fail to load, GetTypes throws instead of returning the rest.
        try
        {
          // On success the full array is returned, with no nulls in it.
          return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
          // Some types could not be loaded - filter out nulls
          return ex.Types.Where(a => a != null);
        }
      }

      /// <summary>
      /// Gets assembly (instance) implementing specified type
      /// </summary>
      public static Assembly GetAssembly(Type type)
      {
        // A null type throws NullReferenceException; no check is made here.
        return type.Assembly;
      }

      /// <summary>
      /// Gets assembly (instance) implementing type of specified object
      /// </summary>
      public static Assembly GetAssembly(object obj)
      {
        var t = obj.GetType();
        return GetAssembly(t);
      }

      /// <summary>
      /// Gets parent type of specified type
      /// </summary>
      public static Type GetBaseType(Type type)
      {
        return type.BaseType;
      }

      /// <summary>
      /// Gets true if the type is sub class of parent type
      /// </summary>
      public static bool IsSubclassOf(Type type, Type parentType)
      {
        return type.IsSubclassOf(parentType);
      }

      /// <summary>
      /// Gets true if the type is abstract
      /// </summary>
      public static bool IsAbstract(Type type)
      {
        return type.IsAbstract;
      }

      /// <summary>
      /// Gets list of custom attributes on specified type
      /// </summary>
      public static object[] GetCustomAttributes(Type type, Type attrType, bool inherit)
      {
        // Returns an empty array, never null, when no attribute matches.
        return type.GetCustomAttributes(attrType, inherit);
      }

      // PROPERTIES

      /// <summary>
      /// Configuration parameters for SetPropertyValue method
      /// </summary>
      public class SetPropertyValueParams
      {
        /// <summary>
        /// If the parameter is false the method silently ignores all not found properties,
        /// otherwise it raises exception if it does not find requested property
        /// </summary>
        public bool PropertyNotFoundException { get; set; }

        /// <summary>
        /// Conversion parameters for <c>bbConvert.ConvertValue</c> method. This method is used to convert property's
        /// value to one having the type expected on property's input argument
        /// </summary>
        public bbConvert.ConvertValueParams ConvertValueParams { get; set; } = new bbConvert.ConvertValueParams();
      }

      /// <summary>
      /// Sets value of specified property
      /// </summary>
      public static void SetPropertyValue(object obj, string propertyName, object value, SetPropertyValueParams prms = null)
      {
        // template
        if (prms == null) prms = new SetPropertyValueParams();
        // get property instance
        var p = obj.GetType().GetProperty(propertyName);
        // The lookup is case-sensitive and sees public properties only. A name declared twice in
        // the hierarchy throws AmbiguousMatchException.
        if (p == null)
        {
          // With default parameters a missing property is ignored without any signal.
          if (prms.PropertyNotFoundException) throw new Exception(bbLANG.Error0128_THERE_IS_NO_PROPERTY);
          return;
        }
        // set it
        var v = bbConvert.ConvertValue(p.PropertyType, value, prms.ConvertValueParams);
        // A property with no public setter throws here, after the conversion has already run.
        p.SetValue(obj, v);
      }

      /// <summary>
      /// Gets value of specified property
      /// </summary>
      public static object GetPropertyValue(object obj, string propertyName)
      {
        var p = obj.GetType().GetProperty(propertyName);
        // Unlike SetPropertyValue, a missing property always throws here.
        if (p == null) throw new Exception(bbLANG.Error0133_PROPERTY + propertyName + bbLANG.Error0132_IS_NOT_EXISTENT_OF_TYPE_ + obj.GetType()?.ToString());
        return p.GetValue(obj);
      }

    }
  }
}
