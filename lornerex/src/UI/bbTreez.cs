/*
 * Builds a display tree from an arbitrary object. Each bbTreezualizerNode wraps a data object, and
 * its constructor immediately expands that object into child nodes. A collection becomes one child
 * per element. Any other object becomes one child per public property or field that carries a
 * bbTreezNodeAttribute or one of its two subclasses, and that attribute decides the child's label.
 * Every child is built through the same constructor, so the whole tree is expanded eagerly, depth
 * first, at construction time. ToString gives the label a tree control would show.
 */
using lornerex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace lornerex.UI
{
    //Treez 관련
    
    /// <summary>
    /// 속성에 해당 Attribute를 넣으면 해당 속성이 treez에 제대로 보입니다.
    /// </summary>
    public class bbTreezNodeAttribute : Attribute
    {
        private bool _ShowMemberName;
        private bool _ShowValue;
        private string _ValueSeparator = d.dp.큤쿼();
        private string _ValueProperty;

        /// <summary>
        /// 멤버명을 보입니다.
        /// </summary>
        public bool ShowMemberName { get => _ShowMemberName; set => _ShowMemberName = value; }
        /// <summary>
        /// 값을 보입니다.
        /// </summary>
        public bool ShowValue { get => _ShowValue; set => _ShowValue = value; }
        /// <summary>
        /// Membername과 값의 구분 문자열
        /// </summary>
        public string ValueSeparator { get => _ValueSeparator; set => _ValueSeparator = value; }
        /// <summary>
        /// Name of a property on the member's value whose value is shown in place of that value's
        /// own ToString; it is read only when ShowValue is true.
        /// </summary>
        public string ValueProperty { get => _ValueProperty; set => _ValueProperty = value; }
    }
    /// <summary>
    /// Marks a member to be shown as a node labelled with both its name and its value, joined by
    /// ValueSeparator.
    /// </summary>
    public class bbTreezPropertyAttribute : bbTreezNodeAttribute
    {
        public bbTreezPropertyAttribute()
        {
            ShowMemberName = true;
            ShowValue = true;
          
        }
    }
    /// <summary>
    /// Marks a member to be shown by name only; with ShowValue false the child's Value stays null,
    /// so its ToString prints just the name.
    /// </summary>
    public class bbTreezMemberAttribute : bbTreezNodeAttribute
    {
        public bbTreezMemberAttribute()
        {
            ShowMemberName = true;
            ShowValue = false;
          
        }
    }

    /// <summary>
    /// One tree node: a label made of Name, ValueSeparator and Value, the object it stands for in
    /// Data, and the children expanded from that object.
    /// </summary>
    public class bbTreezualizerNode
    {
        
       
        private string _Name;
        private string _Value;
        private string _ValueSeparator = d.dp.큤쿼();

        List<bbTreezualizerNode> _Nodes = new List<bbTreezualizerNode>();
        private object _data1;


        // Override ToString
        public override string ToString()
        {
            // Appends the name, then the separator and the value; the separator appears only when
            // both name and value are non-null. With name "Count", value "3" and separator " = ",
            // the result ends in "Count = 3"; with a null name it ends in just "3".
            string _outValue = d.dp.퀣();
            if (_Name != null)
            {
                _outValue += _Name;
               

            }
            if (_Value != null)
            { 
                if (_Name != null)
                {
                    _outValue += ValueSeparator;
                }
                _outValue += _Value;
            }
            return _outValue;
        }
        

        /// <summary>
        /// All fields must be assigned before init(), because init expands _data1 into children.
        /// Each child goes through this same constructor, so the expansion recurses through the
        /// whole object graph before this call returns.
        /// </summary>
        public bbTreezualizerNode(object data, string name, string value, string valueSeparator = " = ")
        {
            _data1 = data;
            _Name = name;
            Value = value;
            ValueSeparator = valueSeparator;

            init();
        }

        /// <summary>
        /// As the constructor above, with the default separator and an image for the node.
        /// </summary>
        public bbTreezualizerNode(object data, string name, string value, System.Drawing.Image image) : this(data, name, value)
        {
            Image = image;
        }

        public System.Drawing.Image Image { get; set; }
        public string Name { get => _Name; set => _Name = value; }
        public string Value { get => _Value; set => _Value = value; }
        public string ValueSeparator { get => _ValueSeparator; set => _ValueSeparator = value; }
        public List<bbTreezualizerNode> Nodes { get => _Nodes; set => _Nodes = value; }
        public object Data { get => _data1; set => _data1 = value; }

        /// <summary>
        /// Counts null as empty and stops after the first element, so at most one item is
        /// enumerated even for long or lazy sequences.
        /// </summary>
        private bool IsEmpty(IEnumerable enums)
        {
            if (enums != null)
            {
                foreach (var item in enums) return false;

            }
           
            return true;
        }

        private void linkItem(object item)
        {
            if (item == null) return;

            //Empty IEnumerable은 무시
            if (item is IEnumerable && IsEmpty(item as IEnumerable)) return;

            string _Value = item.ToString();

            bbTreezualizerNode _node = new bbTreezualizerNode(
                                                data: item,
                                                name: null,
                                                value: _Value, d.dp.큤쿼()
                                                );

            _Nodes.Add(_node);
        }

        /// <summary>
        /// Adds one unnamed child per element, labelled by the element's ToString. A null element
        /// still gets a node, with a null value and no children, since init returns at once for
        /// null data.
        /// </summary>
        private void linkItems(IEnumerable enums)
        {
            foreach (var item in enums)
            {
                bbTreezualizerNode _node = new bbTreezualizerNode(
                                                              data: item,
                                                              name: null,
                                                              value: item?.ToString(), d.dp.큤쿼()
                                                              );

                _Nodes.Add(_node);
            }


        }

      
        /// <summary>
        /// Builds the child for one attributed member. Null values and empty collections produce no
        /// node; otherwise the node is named after the member and its value follows the attribute's
        /// settings.
        /// </summary>
        private void linkPropItem(object? item, bbTreezNodeAttribute att, MemberInfo mo)
        {
            if (item == null) return;

            //Empty IEnumerable은 무시
            if (item is IEnumerable && IsEmpty(item as IEnumerable)) return;

            string? _Name = mo.Name;
            string? _Value = null;
            // Fallback separator, used only when the attribute's ValueSeparator has been set to
            // null.
            string? _ValueSeparator = d.dp.큤쿼();


            //멤버명
            if (att.ShowMemberName == true)
            {
                _Name = mo.Name;
            }

            //값 구분자
            if (att.ValueSeparator != null)
                _ValueSeparator = att.ValueSeparator;

            //값
            if (att.ShowValue == true)
            {
               // With ValueProperty set, the label shows that named property of the item, looked
               // up by reflection. If the item's type has no such public property, the value stays
               // null and only the name is shown; a null property value becomes d.dp.퀳퀣().
               if (att.ValueProperty != null)
                {
                    PropertyInfo? _propInfo = item.GetType().GetProperty(att.ValueProperty);
                    if (_propInfo != null)
                    {
                        object _value = _propInfo.GetValue(item);
                        if (_value == null)
                        {
                            _Value = d.dp.퀳퀣();
                        }
                        else
                        {
                            _Value = _value.ToString();
                        }
                    }

                }

               
                else
                    _Value = item.ToString();
            }

           

            bbTreezualizerNode _node1 = new bbTreezualizerNode(
                                  data: item,
                                  name: _Name,
                                  value: _Value,
                                  valueSeparator: _ValueSeparator
                            );

            _Nodes.Add(_node1);
            
        }


        /// <summary>
        /// Visits only public members, since GetProperties and GetFields are called without binding
        /// flags. Properties are added before fields.
        /// GetCustomAttribute&lt;bbTreezNodeAttribute&gt; also finds the two derived attributes,
        /// and members without any of them are skipped.
        /// </summary>
        private void linkObjectProp(object item)
        {
            Type _type = item.GetType();
            PropertyInfo[] _infos1 = _type.GetProperties();

            foreach (var member in _infos1)
            {
                bbTreezNodeAttribute attm1 = member.GetCustomAttribute<bbTreezNodeAttribute>(inherit: true);
                if (attm1 == null) continue;

                linkPropItem(member.GetValue(item), attm1, member);
                    
            }

            FieldInfo[] _infos2 = _type.GetFields();
            foreach (var member in _infos2)
            {
                bbTreezNodeAttribute attm2 = member.GetCustomAttribute<bbTreezNodeAttribute>(inherit: true);
                if (attm2 == null) continue;

                linkPropItem(member.GetValue(item), attm2, member);
            }


        }


        /// <summary>
        /// Null data gives a leaf. Data implementing IEnumerable is expanded element by element,
        /// and its own attributed members are not examined; any other object is expanded by its
        /// attributed members.
        /// </summary>
        private void init()
        {

            if (_data1 == null) return;



            if (_data1 is IEnumerable)
            {
                linkItems(_data1 as IEnumerable);
                return;
            }



            linkObjectProp(_data1);
        }
    }
}
