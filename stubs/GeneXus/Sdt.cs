// Stand-in for the generator's runtime: collections and the structured data type (SDT) base with its XML form,
// written from how the procedures of 001/002 call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using GeneXus.Application;

namespace GeneXus.Utils
{
	/// <summary>A list of simple values; positions are 1-based as in the generated code.</summary>
	public class GxSimpleCollection<T> : List<T>
	{
		/// <summary>Adds at a 1-based position; 0 appends.</summary>
		public void Add(T item, int index)
		{
			if (index <= 0 || index > Count) Add(item);
			else Insert(index - 1, item);
		}
		public string GetString(int index) { return Convert.ToString(this[index - 1], CultureInfo.InvariantCulture); }
		public decimal GetNumeric(int index) { return Convert.ToDecimal(this[index - 1], CultureInfo.InvariantCulture); }
	}

	/// <summary>A list of SDT items; positions are 1-based as in the generated code.</summary>
	public class GXBaseCollection<T> : GxSimpleCollection<T> where T : GxUserType
	{
	}

	/// <summary>
	/// Base of the structured data types: the members are the public properties named gxTpr_&lt;Name&gt;;
	/// ToXml/FromXml write and read them as elements &lt;Name&gt;, in declaration order.
	/// </summary>
	public abstract class GxUserType
	{
		protected IGxContext context;
		protected GxUserType() { }

		const string Prefix = "gxTpr_";
		/// <summary>The type's XML name: its XmlRoot or XmlType name, else the class name without "Sdt".</summary>
		string DefaultName
		{
			get
			{
				string n = GetType().GetCustomAttribute<XmlRootAttribute>()?.ElementName;
				if (string.IsNullOrEmpty(n)) n = GetType().GetCustomAttribute<XmlTypeAttribute>()?.TypeName;
				return !string.IsNullOrEmpty(n) ? n : GetType().Name.StartsWith("Sdt") ? GetType().Name.Substring(3) : GetType().Name;
			}
		}
		/// <summary>A member's XML name: its XmlElement name, else the property name without "gxTpr_".</summary>
		static string ElementName(PropertyInfo p)
		{
			string n = p.GetCustomAttribute<XmlElementAttribute>()?.ElementName;
			return string.IsNullOrEmpty(n) ? p.Name.Substring(Prefix.Length) : n;
		}

		IEnumerable<PropertyInfo> Members()
		{
			foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (p.Name.StartsWith(Prefix, StringComparison.Ordinal) && p.GetIndexParameters().Length == 0) yield return p;
		}

		public string ToXml(bool includeHeader, bool includeState, string name, string sNameSpace)
		{
			XElement e = ToElement(string.IsNullOrEmpty(name) ? DefaultName : name);
			return includeHeader ? new XDocument(new XDeclaration("1.0", "utf-8", null), e).Declaration + e.ToString(SaveOptions.DisableFormatting) : e.ToString(SaveOptions.DisableFormatting);
		}

		internal XElement ToElement(string name)
		{
			XElement e = new XElement(name);
			foreach (PropertyInfo p in Members())
				e.Add(ValueElement(ElementName(p), p.GetValue(this)));
			return e;
		}

		static XElement ValueElement(string name, object v)
		{
			if (v is GxUserType u) return u.ToElement(name);
			if (v is IList list && !(v is string))
			{
				XElement c = new XElement(name);
				foreach (object item in list)
					c.Add(item is GxUserType ui ? ui.ToElement(ui.DefaultName) : new XElement("item", Text(item)));
				return c;
			}
			return new XElement(name, Text(v));
		}

		static string Text(object v)
		{
			switch (v)
			{
				case null: return "";
				case bool b: return b ? "true" : "false";
				case DateTime d:
					if (d == DateTime.MinValue) return d.TimeOfDay.Ticks == 0 ? "0000-00-00" : "0000-00-00T00:00:00";
					return d.TimeOfDay.Ticks == 0 ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
				case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
				default: return v.ToString();
			}
		}

		static object Parse(string s, Type t)
		{
			if (t == typeof(string)) return s;
			if (t == typeof(bool)) return s == "true" || s == "1";
			if (t == typeof(DateTime))
				return s.StartsWith("0000") || s.Length == 0 ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture);
			if (s.Length == 0) return Activator.CreateInstance(t);
			return Convert.ChangeType(decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
		}

		/// <summary>Reads the members from XML written by ToXml; false when the text is not XML.</summary>
		public bool FromXml(string xml, object messages, string name, string sNameSpace)
		{
			if (string.IsNullOrWhiteSpace(xml)) return false;
			try { FromElement(XElement.Parse(xml)); return true; }
			catch (System.Xml.XmlException) { return false; }
		}

		internal void FromElement(XElement e)
		{
			foreach (PropertyInfo p in Members())
			{
				string name = ElementName(p);
				XElement c = null;
				foreach (XElement x in e.Elements())
					if (string.Equals(x.Name.LocalName, name, StringComparison.OrdinalIgnoreCase)) { c = x; break; }
				if (c == null) continue;
				Type t = p.PropertyType;
				if (typeof(GxUserType).IsAssignableFrom(t))
				{
					GxUserType u = (GxUserType)p.GetValue(this) ?? (GxUserType)New(t);
					u.FromElement(c);
					if (p.CanWrite) p.SetValue(this, u);
				}
				else if (typeof(IList).IsAssignableFrom(t) && t != typeof(string))
				{
					IList list = (IList)p.GetValue(this) ?? (IList)Activator.CreateInstance(t);
					list.Clear();
					Type itemType = t.IsGenericType ? t.GetGenericArguments()[0] : typeof(string);
					foreach (XElement i in c.Elements())
					{
						if (typeof(GxUserType).IsAssignableFrom(itemType))
						{
							GxUserType u = (GxUserType)New(itemType);
							u.FromElement(i);
							list.Add(u);
						}
						else list.Add(Parse(i.Value, itemType));
					}
					if (p.CanWrite) p.SetValue(this, list);
				}
				else if (p.CanWrite) p.SetValue(this, Parse(c.Value, t));
			}
		}

		object New(Type t)
		{
			ConstructorInfo withContext = t.GetConstructor(new[] { typeof(IGxContext) });
			return withContext != null ? withContext.Invoke(new object[] { context }) : Activator.CreateInstance(t);
		}
	}
}
