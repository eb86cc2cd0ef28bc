using System.Linq.Expressions;
using System.Reflection;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Sloupec hlavičky (UiHeader): navázání na property datové třídy, popisek, šířka, zarovnání,
/// identita, grupování, řazení a filtr.
/// </summary>
public class UiColumn
{
    private readonly Dictionary<Type, Func<object, object?>> getters = new();

    public string Id { get; }
    public string PropertyName { get; }
    /// <summary>Property cílové třídy; null, pokud typ není znám (Create(propertyName)).</summary>
    public PropertyInfo? PropertyInfo { get; }

    public string Caption { get; set; }
    public int Width { get; set; } = 100;
    public bool IsFillWidth { get; set; }
    public UiAlignment Alignment { get; set; } = UiAlignment.Start;
    public bool IsIdentity { get; set; }
    public bool IsGroup { get; set; }
    public bool IsFixedSort { get; set; }
    public int GroupOrder { get; set; }
    public int SortOrder { get; set; }
    public int RawOrder { get; set; }
    public UiSortDirection? SortDirection { get; set; }
    public UiFilter? Filter { get; set; }

    private UiColumn(string propertyName, PropertyInfo? propertyInfo)
    {
        Id = propertyName;
        PropertyName = propertyName;
        PropertyInfo = propertyInfo;
        Caption = propertyName;
        if (propertyInfo != null)
            getters[propertyInfo.DeclaringType] = MakeGetter(propertyInfo);
    }

    public static UiColumn Create<T>(Expression<Func<T, object?>> propertyExpression)
    {
        Expression body = propertyExpression.Body;
        // Hodnotové typy přicházejí zabalené v Convert(x.Prop, object).
        if (body is UnaryExpression unary && body.NodeType == ExpressionType.Convert)
            body = unary.Operand;
        if (body is not MemberExpression { Member: PropertyInfo property })
            throw new ArgumentException("Expression must select a property", nameof(propertyExpression));
        return new UiColumn(property.Name, property);
    }

    public static UiColumn Create(string propertyName, Type targetType)
        => new UiColumn(propertyName, targetType.GetProperty(propertyName));

    public static UiColumn Create(string propertyName)
        => new UiColumn(propertyName, null);

    private static Func<object, object?> MakeGetter(PropertyInfo property)
    {
        var obj = Expression.Parameter(typeof(object));
        var read = Expression.Property(Expression.Convert(obj, property.DeclaringType), property);
        return Expression.Lambda<Func<object, object?>>(Expression.Convert(read, typeof(object)), obj).Compile();
    }

    private Func<object, object?>? GetterFor(Type type)
    {
        lock (getters)
        {
            if (getters.TryGetValue(type, out var getter))
                return getter;
            if (PropertyInfo != null && PropertyInfo.DeclaringType.IsAssignableFrom(type))
                getter = getters[PropertyInfo.DeclaringType];
            else
            {
                var property = type.GetProperty(PropertyName);
                getter = property == null ? null : MakeGetter(property);
            }
            getters[type] = getter!;
            return getter;
        }
    }

    /// <summary>Hodnota sloupce z datového objektu; null, pokud objekt property nemá.</summary>
    public object? GetValue(object? obj)
    {
        if (obj == null) return null;
        return GetterFor(obj.GetType())?.Invoke(obj);
    }

    /// <summary>Zapíše hodnotu do property cílového objektu, s převodem na typ property.</summary>
    public void SetValue(object? obj, object? value)
    {
        if (obj == null) return;
        var property = PropertyInfo != null && PropertyInfo.DeclaringType.IsInstanceOfType(obj)
            ? PropertyInfo : obj.GetType().GetProperty(PropertyName);
        if (property == null || !property.CanWrite) return;

        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        if (value == null || value == DBNull.Value)
            value = property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null
                ? Activator.CreateInstance(property.PropertyType) : null;
        else if (!type.IsInstanceOfType(value))
            value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
        property.SetValue(obj, value);
    }

    /// <summary>Porovná hodnoty sloupce dvou řádků vzestupně (null je nejmenší).</summary>
    public int Compare(object? x, object? y)
    {
        var a = GetValue(x);
        var b = GetValue(y);
        if (a == null || b == null)
            return a == null ? (b == null ? 0 : -1) : 1;
        if (a is IComparable comparable && a.GetType() == b.GetType())
            return comparable.CompareTo(b);
        return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
    }

    /// <summary>Projde řádek filtrem sloupce; bez filtru projde vždy.</summary>
    public bool FilterRow(object obj) => Filter == null || Filter.Match(GetValue(obj));

    public UiColumn WithCaption(string caption) { Caption = caption; return this; }
    public UiColumn WithWidth(int width) { Width = width; return this; }
    public UiColumn WithFillWidth(bool value = true) { IsFillWidth = value; return this; }
    public UiColumn WithAlignment(UiAlignment alignment) { Alignment = alignment; return this; }
    public UiColumn WithIdentity(bool value = true) { IsIdentity = value; return this; }
    public UiColumn WithGroup(bool value = true) { IsGroup = value; return this; }
    public UiColumn WithSort(UiSortDirection direction) { SortDirection = direction; return this; }
    public UiColumn WithFilter(UiFilter filter) { Filter = filter; return this; }
}

/// <summary>Filtr hodnot sloupce.</summary>
public abstract class UiFilter
{
    public abstract bool Match(object? value);
}

/// <summary>Projde hodnoty, jejichž text obsahuje zadaný vzor (bez ohledu na velikost písmen).</summary>
public class UiFilterLike : UiFilter
{
    public string Pattern { get; }

    public UiFilterLike(string pattern) { Pattern = pattern ?? ""; }

    public override bool Match(object? value)
        => (value?.ToString() ?? "").IndexOf(Pattern, StringComparison.CurrentCultureIgnoreCase) >= 0;
}
