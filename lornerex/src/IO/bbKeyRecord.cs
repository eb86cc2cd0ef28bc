/*
 * Pairs a key name with its decoded bbKeyValue, as bbKeyStream.Read returns them; ToString shows
 * the key and the value's type.
 */
using System;

namespace lornerex.IO
{
    public class bbKeyRecord
    {
        string _key;
        bbKeyValue _value;

        public string Key { get => _key; set => _key = value; }
        public bbKeyValue Value { get => _value; set => _value = value; }

        public override string ToString()
        {
            return $"{Key} = {Value.Type}";
        }
    }
}
