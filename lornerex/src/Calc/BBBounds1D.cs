using System;
using System.Diagnostics.Contracts;

namespace lornerex.Calc;

/// <summary>
/// Класс для рассчета границ min-max для одномерных координат.
/// </summary>
public class bbBounds1D
{
    /// <summary>
    /// Минимальное значение по оси, если оно задано.
    /// </summary>
    public float MinValue => _minValue;

    /// <summary>
    /// Максимальное значение по оси, если оно задано.
    /// </summary>
    public float MaxValue => _maxValue;

    /// <summary>
    /// Средее значение для значения по оси, если оно задано.
    /// </summary>
    public float MidValue
    {
        get
        {
            if(IsEmpty)
                return float.NaN;
            return _minValue + (_maxValue - _minValue) / 2.0f;
        }
    }

    /// <summary>
    /// Признак, что bounds пустой
    /// </summary>
    public bool IsEmpty => float.IsNaN(_minValue) || float.IsNaN(_maxValue);


    /// <summary>
    /// Длина, в пределах которой расположено значение по оси, если оно задано.
    /// </summary>
    public float Length
    {
        get
        {
            if (IsEmpty)
                return float.NaN;
            return Math.Abs(_maxValue - _minValue);
        }
    }

    /// <summary>
    /// Добавляет значение к bounds
    /// </summary>
    public void AddValue(float value)
    {
        // Обработка случая, когда bounds пустые
        if(IsEmpty)
        {
            _minValue = value;
            _maxValue = value;
            return;
        }
        if (value < _minValue)
            _minValue = value;
        if (value > _maxValue)
            _maxValue = value;
    }
    /// <summary>
    /// Добавление границы к имеющимся значениям
    /// </summary>
    public void AddBorder(float size)
    {
        if (IsEmpty)
            return;

        _minValue -= size;
        _maxValue += size;
    }

    /// <summary>
    /// Проверяет, содержит ли диапазон данное значение
    /// </summary>
    [Pure]
    public bool Contains(float value)
    {            
        if(IsEmpty)
            return false;
        return value >= _minValue && value <= MaxValue;
    }

    /// <summary>
    /// Минимальное значение по данной оси.
    /// </summary>
    private float _minValue = float.NaN;
    /// <summary>
    /// Максимальное зачение по данной оси.
    /// </summary>
    private float _maxValue = float.NaN;
}
