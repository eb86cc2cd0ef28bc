/*
 * Two string containers that lock on their instance for every public operation. ParameterMap keeps
 * name=value pairs and ValueList keeps distinct strings, and both serialize to text separated by a
 * delimiter, which defaults to char 0x3.
 */
namespace lornerex.App.Licensing
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	class ParameterMap
	{
		object _lock = new object();
		Dictionary<string,string> _values = new Dictionary<string, string>();
		const char DefaultDelimiter = (char)0x3;
		readonly char _delimiter = (char)0x3;
		char GetDelimiter(){return _delimiter;}

		internal void Clear(){lock(_lock){_values.Clear();}}

		public ParameterMap(char delimiter = (char)0x3)
		{
			_delimiter = delimiter;
		}

		public ParameterMap(string values, char delimiter = (char)0x3)
		{
			_delimiter = delimiter;
			this.Load(values);
		}

		internal void Set(string name, string value)
		{
			lock(_lock)
			{
				// A name may not contain the delimiter or '=', and a value may not contain the
				// delimiter. These checks make sure Serialize output splits back into the same
				// pairs when loaded.
				if(name.IndexOf(this.GetDelimiter()) != -1)
					throw new Exception(d.dp.쿵퀨());

				if(name.IndexOf('=') != -1)
					throw new Exception(d.dp.쿵큐());

				if(value != null)
					if(value.IndexOf(this.GetDelimiter()) != -1)
						throw new Exception(d.dp.쿵큒());

				// A null value or one equal to d.dp.퀣() removes the name instead of storing it, so
				// Get then returns defaultValue.
				if(value == null || value == d.dp.퀣())
				{
					if(_values.ContainsKey(name))
						_values.Remove(name);

					return;
				}

				if(_values.ContainsKey(name))
					_values[name] = value;
				else
					_values.Add(name, value);
			}
		}

		internal string Get(string name, string defaultValue=null)
		{
			lock(_lock)
			{
				if(_values.ContainsKey(name))
					return _values[name];

				return defaultValue;
			}
		}

		internal Dictionary<string,string> ToDictionary()
		{
			lock(_lock)
			{
				var r = new Dictionary<string,string>();

				foreach(var p in _values)
					r.Add(p.Key, p.Value);

				return r;
			}
		}

		void ParseItem(string nameAndValue)
		{
			if(nameAndValue == null || nameAndValue.Trim() == d.dp.퀣())
				return;
			// Items without '=' are ignored. The text is split at the first '=', so "a=b=c" gives
			// name "a" and value "b=c". The name is trimmed but the value is not.
			int i = nameAndValue.IndexOf('=');
			if(i == -1)
				return;
			var nm = nameAndValue.Substring(0,i).Trim();
			var v = nameAndValue.Substring(i+1);
			this.Set(nm, v);
		}

		/// <summary>
		/// Load adds pairs to or overwrites the existing ones without clearing first. ParseItem
		/// calls Set, which takes the same lock again, and this works because C# lock can be
		/// re-entered on the same thread.
		/// </summary>
		internal void Load(string serialized)
		{
			lock(_lock)
			{
				if(serialized == null || serialized.Trim() == d.dp.퀣())
					return;
				foreach(var item in serialized.Split(this.GetDelimiter()))
					this.ParseItem(item);
			}
		}

		/// <summary>
		/// SetAll replaces all content but skips Set's checks, so names or values holding '=' or
		/// the delimiter can get in this way and later break a Serialize/Load round trip.
		/// </summary>
		internal void SetAll(Dictionary<string,string> values)
		{
			lock(_lock)
			{
				_values.Clear();
				foreach(var kvp in values)
					_values.Add(kvp.Key, kvp.Value);
			}
		}

		internal string Serialize()
		{
			lock(_lock)
			{
				var r = new StringBuilder();

				foreach(var kvp in _values)
				{
					r.Append(kvp.Key);
					r.Append('=');
					r.Append(kvp.Value);
					// A delimiter follows every pair, including the last one. For example, {a=1,
					// b=2} becomes "a=1\x03b=2\x03", and the empty piece after the final delimiter
					// is skipped by ParseItem.
					r.Append(this.GetDelimiter());
				}

				return r.ToString();
			}
		}

		public override string ToString()
		{
			var r = new StringBuilder();
			lock(_lock)
			{
				foreach(var kvp in _values)
				{
					r.Append(kvp.Key);
					r.Append('=');
					r.Append(kvp.Value);
					// ToString writes one pair per line for reading. Load does not parse it,
					// because Load splits on the delimiter, not on line breaks.
					r.AppendLine();
				}
			}
			return r.ToString();
		}
	}

	class ValueList
	{
		object _lock = new object();
		List<string> _items = new List<string>();
		const char DefaultDelimiter = (char)0x3;

		internal void Clear(){lock(_lock){_items.Clear();}}

		internal List<string> GetItems(){lock(_lock){return new List<string>(_items);}}

		internal void Add(string value)
		{
			lock(_lock)
			{
				if(value == null)
					throw new Exception(d.dp.쿵쿱());
				if(value.Trim() == d.dp.퀣())
					throw new Exception(d.dp.쿵큔());
				// The check always uses char 0x3, even when Load or Serialize is called with
				// another delimiter.
				if(value.IndexOf((char)0x3) != -1)
					throw new Exception(d.dp.쿵퀉());

				// A duplicate, found by ordinal string comparison, is silently ignored, so the
				// list keeps the order in which items were first added.
				if(_items.IndexOf(value) == -1)
					_items.Add(value);
			}
		}

		internal void Remove(string item){lock(_lock){_items.Remove(item);}}

		internal void Load(string values, char delimiter = (char)0x3)
		{
			lock(_lock)
			{
				// The list is cleared even when values is null. Blank pieces are skipped, and Add
				// re-enters the lock and checks every other piece.
				_items.Clear();

				if(values == null)
					return;

				foreach(var v in values.Split(delimiter))
					if(v != null)
						if(v.Trim() != d.dp.퀣())
							this.Add(v);
			}
		}

		internal void SetItems(IEnumerable<string> values)
		{
			lock(_lock)
			{
				_items.Clear();
				// This bypasses Add, so duplicates, nulls and blank items are stored as given.
				_items.AddRange(values);
			}
		}

		internal string Serialize(char delimiter = (char)0x3)
		{
			lock(_lock)
			{
				var r = new StringBuilder();

				foreach(var a in _items)
				{
					r.Append(a);
					r.Append(delimiter);
				}

				return r.ToString();
			}
		}

		public override string ToString()
		{
			var r = new StringBuilder();

			lock(_lock)
			{
				foreach(var a in _items)
				{
					r.Append(a);
					// ToString separates items with ';' and is meant for display. Serialize uses
					// the delimiter instead.
					r.Append(';');
				}
			}

			return r.ToString();
		}

		internal bool Contains(string value)
		{
			lock(_lock)
			{
				foreach(var v in _items)
					if(v == value)
						return true;

				return false;
			}
		}
	}
}
