// Stand-in for the maker's ElneRex.RemoteData, which fetches settings from the maker's server. This replacement
// reads the same data from a local XML file (m_RemoteDataPath) and hands each registered component its block.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ElneRex.RemoteData
{
	public class cRemoteDataManager
	{
		private static cRemoteDataManager s_Instance = new cRemoteDataManager();
		private static List<KeyValuePair<Action<cRemoteData, string>, string>> s_Components = new List<KeyValuePair<Action<cRemoteData, string>, string>>();

		// The setting: where the remote data is read from. By default the file shipped beside the program.
		public string m_RemoteDataPath = Path.Combine(AppContext.BaseDirectory, "RemoteData.xml");
		private cRemoteData m_RemoteData = new cRemoteData(new XmlDocument());

		public static cRemoteDataManager GetInstance()
		{
			return s_Instance;
		}

		public static void RegisterComponent(Action<cRemoteData, string> callback, string blockName)
		{
			s_Components.Add(new KeyValuePair<Action<cRemoteData, string>, string>(callback, blockName));
		}

		public static void UnregisterComponent(Action<cRemoteData, string> callback)
		{
			s_Components.RemoveAll(component => component.Key == callback);
		}

		// Reads the file and hands each registered component its block, as a download from the server would.
		public cRemoteData ProcessRemoteData()
		{
			XmlDocument document = new XmlDocument();
			document.Load(m_RemoteDataPath);
			m_RemoteData = new cRemoteData(document);
			foreach (KeyValuePair<Action<cRemoteData, string>, string> component in s_Components.ToArray())
			{
				component.Key(m_RemoteData, component.Value);
			}
			return m_RemoteData;
		}

		public void GetFFMessageContents(out string title, out string message, out string link)
		{
			XmlNode messageNode = m_RemoteData.GetNodeFromXML("ffMessage", null);
			title = cRemoteData.ElementText("title", messageNode) ?? string.Empty;
			message = cRemoteData.ElementText("message", messageNode) ?? string.Empty;
			link = cRemoteData.ElementText("link", messageNode) ?? string.Empty;
		}
	}

	public class cRemoteData
	{
		private XmlDocument m_Document;
		// The tweakable headers in order, each followed by the values read under it.
		public List<string> m_TweakableValues = new List<string>();

		public cRemoteData(XmlDocument document)
		{
			m_Document = document;
		}

		// A child element of parent, or of the data's root when parent is null; null when there is none.
		public XmlNode GetNodeFromXML(string name, XmlNode parent)
		{
			XmlNode node = parent ?? m_Document.DocumentElement;
			return node == null ? null : node[name];
		}

		public void AddTweakableHeader(string header)
		{
			m_TweakableValues.Add(header);
		}

		public int GetIntFromXml(string key, XmlNode node, int defaultValue)
		{
			int value;
			return int.TryParse(ReadValue(key, node), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public float GetFloatFromXml(string key, XmlNode node, float defaultValue)
		{
			float value;
			return float.TryParse(ReadValue(key, node), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public bool GetBoolFromXml(string key, XmlNode node, bool defaultValue)
		{
			bool value;
			return bool.TryParse(ReadValue(key, node), out value) ? value : defaultValue;
		}

		public string GetStringFromXml(string key, XmlNode node, string defaultValue)
		{
			return ReadValue(key, node) ?? defaultValue;
		}

		// A tweakable value: recorded under the current header when the key is there.
		private string ReadValue(string key, XmlNode node)
		{
			string value = ElementText(key, node);
			if (value != null)
			{
				m_TweakableValues.Add("  " + key + " = " + value);
			}
			return value;
		}

		// The text of node's child element key; null when there is none.
		internal static string ElementText(string key, XmlNode node)
		{
			XmlElement element = node == null ? null : node[key];
			return element == null ? null : element.InnerText;
		}
	}
}
