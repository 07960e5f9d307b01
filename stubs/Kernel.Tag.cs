// Stand-in for the HMI viewer's API: script values, the viewer's tag store and screen tags.
namespace Kernel.Tag
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	// Compared only through its operators, so Equals and GetHashCode stay as they are.
#pragma warning disable CS0660, CS0661
	public struct ScriptVar
	{
		private ScriptVar(object value)
		{
			m_oValue = value;
		}

		public static explicit operator ScriptVar(string value)
		{
			return new ScriptVar(value);
		}

		public static explicit operator string(ScriptVar value)
		{
			return Convert.ToString(value.m_oValue, CultureInfo.InvariantCulture);
		}

		public static bool operator >(ScriptVar left, ScriptVar right)
		{
			return left.Number > right.Number;
		}

		public static bool operator <(ScriptVar left, ScriptVar right)
		{
			return left.Number < right.Number;
		}

		public static bool operator ==(ScriptVar left, ScriptVar right)
		{
			return (string) left == (string) right;
		}

		public static bool operator !=(ScriptVar left, ScriptVar right)
		{
			return (string) left != (string) right;
		}

		private double Number
		{
			get
			{
				string text = (string) this;
				return text == "" ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
			}
		}

		private object m_oValue;
	}
#pragma warning restore CS0660, CS0661

	public interface ITagProperty
	{
		ScriptVar ValueScript {get; set;}
	}

	public static class ViewerTagManager
	{
		public static ITagProperty GetTagProperty(string name, bool create)
		{
			ITagProperty tag;
			if (!m_oTags.TryGetValue(name, out tag) && create)
			{
				tag = new TagProperty();
				m_oTags.Add(name, tag);
			}
			return tag;
		}

		private class TagProperty : ITagProperty
		{
			public ScriptVar ValueScript {get; set;}
		}

		private static Dictionary<string, ITagProperty> m_oTags = new Dictionary<string, ITagProperty>();
	}

	public class ScriptTagWrapper
	{
		public static readonly ScriptTagWrapper Default = new ScriptTagWrapper();

		private ScriptTagWrapper()
		{
			m_aTags = new ITagProperty[0];
		}

		public ScriptTagWrapper(string name)
		{
			m_sName = name;
			m_aTags = new ITagProperty[] { ViewerTagManager.GetTagProperty(name, true) };
		}

		public string _Name {get{ return m_sName;}}
		public ScriptVar Value {get{ return m_aTags[0].ValueScript;}}

		public ITagProperty GetSubscribedProperty(int index)
		{
			return m_aTags[index];
		}

		private string m_sName;
		private ITagProperty[] m_aTags;
	}

	public static class ScreenTagItem
	{
		public static string NormalizeRuntimeCall(string call)
		{
			return call;
		}
	}
}
