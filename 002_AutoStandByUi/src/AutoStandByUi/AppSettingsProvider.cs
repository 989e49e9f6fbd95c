// The settings provider that ApplicationSettings names: keeps the settings in an XML file in the program's data folder (MainForm.ConfigFilePath).
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace AutoStandByUi
{
	/// <summary>
	/// A SettingsProvider that stores each setting as a setting element with a name attribute under
	/// a settings root in one XML file. Both reads and writes reload the file from disk, so nothing
	/// is cached between calls.
	/// </summary>
	public class AppSettingsProvider : SettingsProvider
	{
		private static string SettingsPath => MainForm.ConfigFilePath + "\\user.config";

		public override string ApplicationName
		{
			get
			{
				return MainForm.AppTitle;
			}
			set
			{
			}
		}

		public override void Initialize(string name, NameValueCollection config)
		{
			// Registers the provider under its class name, whatever name the configuration passes.
			base.Initialize(GetType().Name, config);
		}

		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
		{
			XmlDocument document = LoadDocument();
			SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
			foreach (SettingsProperty property in collection)
			{
				SettingsPropertyValue value = new SettingsPropertyValue(property);
				// A property without a matching element keeps no serialized value, so the
				// framework falls back to the property's default.
				XmlNode node = document.DocumentElement.SelectSingleNode("setting[@name='" + property.Name + "']");
				if (node != null)
				{
					value.SerializedValue = node.InnerText;
				}
				value.IsDirty = false;
				values.Add(value);
			}
			return values;
		}

		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
		{
			XmlDocument document = LoadDocument();
			foreach (SettingsPropertyValue value in collection)
			{
				// Unchanged values and values equal to their default are not written. An element
				// already in the file for such a property stays as it is.
				if (!value.IsDirty || value.UsingDefaultValue)
				{
					continue;
				}
				XmlElement element = (XmlElement)document.DocumentElement.SelectSingleNode("setting[@name='" + value.Name + "']");
				if (element == null)
				{
					element = document.CreateElement("setting");
					element.SetAttribute("name", value.Name);
					document.DocumentElement.AppendChild(element);
				}
				element.InnerText = Convert.ToString(value.SerializedValue);
			}
			// The folder is created first, and then File.Create truncates and rewrites the whole
			// file with the merged document.
			Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
			using (FileStream stream = File.Create(SettingsPath))
			{
				document.Save(stream);
			}
		}

		private XmlDocument LoadDocument()
		{
			XmlDocument document = new XmlDocument();
			// Without a file, a new document with an empty settings root is used. A file that is
			// not well-formed XML makes Load throw.
			if (File.Exists(SettingsPath))
			{
				using (FileStream stream = File.OpenRead(SettingsPath))
				{
					document.Load(stream);
				}
			}
			else
			{
				document.AppendChild(document.CreateElement("settings"));
			}
			return document;
		}
	}
}
