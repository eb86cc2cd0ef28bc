/*
 * Translates user-interface text by reflection: callers register root types and, per type, dotted
 * property paths, and Localize then walks an object's registered properties, nested collections
 * and fields, replacing each non-blank string with the result of bbApp.Lng.TranslateX. The
 * registrations are kept in two lists that every call shares, so they have to exist before
 * Localize runs on a type. Each string is looked up under a key made of a prefix plus the property
 * path, such as "{root}.Caption.Caption". Matching is by assignability, so an entry for a base
 * type also applies to its subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace lornerex.App
{
  [AttributeUsage( System.AttributeTargets.Property, AllowMultiple = false, Inherited = true )]
  public class bbLocalizeAttribute : Attribute
  {
    /// <summary>
    /// When true, the property is translated in the field-caption pass only if that caption starts
    /// with "@@". The root-property pass ignores this flag.
    /// </summary>
    public bool ExplicitOnly { get; set; } = false;

    public bbLocalizeAttribute( bool explicitOnly = false )
    {
      ExplicitOnly = explicitOnly;
    }
  }

  public class bbLocalizationProperty
  {
    private Type propParentType = null;
    public Type ParentType
    {
      get { return propParentType; }
      set { propParentType = value; }
    }

    //-----------------------------

    private PropertyInfo[] propPropertyChain = null;
    public PropertyInfo[] PropertyChain
    {
      get { return propPropertyChain; }
      // A non-empty chain also rewrites PropertyName as its names joined by dots. Null or empty
      // leaves the name as it was.
      set
      {
        propPropertyChain = value;

        if ( value != null && value.Length > 0)
        {
          propPropertyName = string.Join(".",  value.Select(a => a.Name));
        }
      } 
    }

    //-----------------------------


    private string propPropertyName = "";

    public string PropertyName
    {
      get { return propPropertyName; }
      set { propPropertyName = value; }
    }

    private bool propExplicitOnly = false;
    public bool ExplicitOnly
    {
      get { return propExplicitOnly; }
      set { propExplicitOnly = value; }
    }
  }

  public class bbLocalization
  {

    private List<Type> Roots = new List<Type>();
    /// <summary>
    /// Searched in registration order. Entries registered for a type's base classes also apply to
    /// the type itself.
    /// </summary>
    private List<bbLocalizationProperty> Properties = new List<bbLocalizationProperty>();

    public void RegisterRoot( Type t )
    {
      if (Roots.IndexOf(t) == -1)
      {
        Roots.Add(t);
      }
    }

    /// <summary>
    /// Register property, which requires be translated.
    /// </summary>
    /// <param name="t"></param>
    /// <param name="name"></param>
    /// <param name="explicitOnly"></param>
    public void RegisterProperty(Type t, string name, bool explicitOnly=false)
    {

      // The first registration wins: a later call with the same type and name is ignored, even
      // when explicitOnly differs.
      foreach (var item in Properties)
      {
        if (item.ParentType == t && item.PropertyName == name)
        {
          return;
        }
      }

      bbLocalizationProperty r = new bbLocalizationProperty();
      r.ParentType = t;
      r.PropertyName = name;
      r.ExplicitOnly = explicitOnly;

      Properties.Add(r);
    }

    /// <summary>
    /// Registers the property chain the lambda reads, e.g. a =&gt; a.Caption.Caption registers
    /// "Caption.Caption" for T, with the same first-wins rule as above.
    /// </summary>
    public void RegisterProperty<T>(Expression<Func<T, object>> property, bool explicitOnly = false)
    {
      PropertyInfo[] chain = GetPropertyChain(property);
      RegisterProperty(typeof(T), string.Join(".", chain.Select(a => a.Name)), explicitOnly);
      // The matching entry may be an earlier one registered by name only, so its chain is filled
      // in here if it is still missing.
      foreach (var item in Properties)
      {
        if (item.ParentType == typeof(T) && item.PropertyChain == null && item.PropertyName == string.Join(".", chain.Select(a => a.Name)))
          item.PropertyChain = chain;
      }
    }

    /// <summary>
    /// Walks the lambda body from the outermost member inward and inserts at the front, so the
    /// array reads root-first: a =&gt; a.Caption.Caption gives [Caption, Caption]. It stops at the
    /// lambda parameter, at a field, or at anything that is not a member access.
    /// </summary>
    private PropertyInfo[] GetPropertyChain( LambdaExpression expr)
    {
      List<PropertyInfo> retval = new List<PropertyInfo>();

      var bdy = expr.Body;

      // A Convert node, as produced when a value-type property is boxed to object, wraps the
      // member access and is unwrapped first.
      if ( bdy is UnaryExpression unaryExpression && unaryExpression.NodeType == ExpressionType.Convert)
      {
        bdy = unaryExpression.Operand;
      }

      while (bdy is MemberExpression memberExpression)
      {
        if (!(memberExpression.Member is PropertyInfo propertyInfo))
          break;

        retval.Insert(0, propertyInfo);
        bdy = memberExpression.Expression;

        if ( bdy is ParameterExpression p)
        {
          break;
        }
      }


      return retval.ToArray();
    }

    private bool IsRegistered(Type t)
    {
      foreach (var item in Roots)
      {
        if ( item.IsAssignableFrom( t ))
        {
          return true;
        }
      }
      return false;
    }

    private bbLocalizationProperty[] GetProperties( Type t )
    {
      List<bbLocalizationProperty> l = new List<bbLocalizationProperty>();

      foreach (var item in Properties)
      {
        // Matches base types too: a type derived from a registered type picks up that type's
        // entries.
        if ( item.ParentType.IsAssignableFrom(t))
        {
          l.Add(item);
        }
      }


      return l.ToArray();

    }

    /// <summary>
    /// Localize single string
    /// </summary>
    /// <param name="type"></param>
    /// <param name="parent"></param>
    /// <param name="property"></param>
    /// <param name="parentObject"></param>
    /// <param name="loc_code"></param>
    private void Localize(Type type, string parent, string property, object parentObject, string loc_code)
    {
      Type t = parentObject.GetType();

      // Strings are only translated under a non-blank key prefix.
      if ( parent == null || parent.Trim() == "" ) return;


      string name_of_property = property;
      string name_of_rest = null;

      // Splits off the first path segment. "Caption.Caption" gives name_of_property "Caption" and
      // name_of_rest "Caption"; a single name leaves name_of_rest null.
      string[] arr = property.Split('.');
      if (arr.Length > 1)
      {
        name_of_property = arr[0];
        name_of_rest = property.Substring( name_of_property.Length + 1, property.Length - name_of_property.Length - 1 );
      }

      // Looked up on the runtime type of the current object. A missing property is skipped
      // silently.
      var pi = t.GetProperty(name_of_property);

      if (pi == null) return;

      if (name_of_rest == null)
      {

        // String is excluded because it is itself enumerable. Any other enumerable value is
        // treated as a collection whose items are localized one by one.
        if (pi.PropertyType != typeof(string) && typeof( System.Collections.IEnumerable ).IsAssignableFrom( pi.PropertyType ) )
        {
          // it's a list

          var list = pi.GetValue(parentObject) as System.Collections.IEnumerable;
          if (list == null ) return;

          System.Collections.IEnumerator louter = list.GetEnumerator();




          int ndx = 0;
          louter.Reset();
          while (louter.MoveNext())
          {

            var item = louter.Current;

            if (item != null)
            {
              var properties = GetProperties(item.GetType());

              if (properties.Length > 0)
              {

                // Each item's index goes into the key, e.g. "{root}.Columns[2]", and the item uses
                // the entries for its own runtime type. Null items still advance the index.
                string k = parent + "." + property + "[" + ndx.ToString() + "]";

                foreach (var subItem in properties)
                {

                  Localize(type, k, subItem.PropertyName, item, loc_code);
                }
              }
            }
            ndx++;
          }

        }
        else
        {

          string s = pi.GetValue(parentObject) as string;

          if (s == null || s.Trim() == "") return; 


          // The key is prefix plus path, e.g. "{root}.Text". The root object's type is passed
          // through every level of recursion unchanged.
          string nvalue = bbApp.Lng.TranslateX(type, parent + "." + property, s, loc_code);

          pi.SetValue(parentObject, nvalue);
        }
      }
      else
      {
        // A null intermediate value ends the path. Otherwise the nested property is set on the
        // object this getter returned.
        var v = pi.GetValue(parentObject);
        if (v == null) return;

        // The consumed segment moves into the prefix: "{root}" plus "Caption" becomes
        // "{root}.Caption" for the remaining path.
        Localize(type, parent + "." + name_of_property, name_of_rest, v, loc_code);
      }
    }

    /// <summary>
    /// Localize the caption of an action held in a field
    /// </summary>
    /// <param name="parentObject"></param>
    /// <param name="fi"></param>
    /// <param name="loc_code"></param>
    private void LocalizeActionCaption(object parentObject, FieldInfo fi, string loc_code)
    {
      // Entries come from the field's declared type, while Caption is read from the runtime
      // object.
      var actionProperties = GetProperties(fi.FieldType);

      object action = fi.GetValue(parentObject);
      if (action == null) return;

      var captionProperty = action.GetType().GetProperty("Caption");
      if (captionProperty == null) return;

      string caption = captionProperty.GetValue(action) as string;
      if (caption == null || caption.Trim() == "") return;
      // Captions starting with "#" are excluded from translation.
      if (caption.StartsWith("#")) return;

      foreach (var actionProperty in actionProperties)
      {
        // explicit-only properties are processed only for captions with prefix @@
        if (!actionProperty.ExplicitOnly || caption.StartsWith("@@"))
        {
          // The object's own caption becomes the key prefix in place of "{root}": caption "save"
          // with path Text gives key "save.Text".
          Localize(parentObject.GetType(), caption, actionProperty.PropertyName, action, loc_code);
        }
      }
    }

    private void Localize(object parentObject, FieldInfo fi, string loc_code)
    {

      // Descends only into fields whose declared type falls under a root, such as nested forms or
      // user controls.
      if (!this.IsRegistered(fi.FieldType)) return;


      object field = fi.GetValue(parentObject);
      if (field != null) Localize(field, loc_code);
    }

    /// <summary>
    /// Localize - entry point 
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="loc_code"></param>
    /// <exception cref="Exception"></exception>
    public void Localize( object obj, string loc_code )
    {

      // Objects implementing IbbLocalizeAction run their own Localize first and still go through
      // the reflective pass below.
      if (typeof(IbbLocalizeAction).IsAssignableFrom(obj.GetType()))
      {
        var iloc = obj as IbbLocalizeAction;
        iloc.Localize();
      }


      Type t = obj.GetType();

      // Throws for any object whose type is not assignable to a registered root.
      if (!IsRegistered(t)) throw new Exception( obj.GetType().ToString() + " nie jest zarejestrowany jako root localization. LocalizeManager.Localize sie nie powiedzie.");

      var ctrlProps = GetProperties(t);

      foreach (var item in ctrlProps)
      {
        Localize( t, "{root}", item.PropertyName, obj, loc_code );
      }

      // DeclaredOnly limits this to fields declared by the runtime type itself. Fields of base
      // classes are not visited.
      var childs = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);

      // While Synchronization is set, nested root objects are skipped, but the caption pass below
      // still runs.
      if ( !bbApp.Lng.Synchronization)
      {
        foreach (var child in childs)
        {
          this.Localize(obj, child, loc_code);
        }
      }

      foreach (var child in childs)
      {
        this.LocalizeActionCaption(obj, child, loc_code);
      }

    }
  }


}
