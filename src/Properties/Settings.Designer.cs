namespace ConvertSourceToHtml.Properties
{
	/// <summary>
	/// Configuration settings.
	/// </summary>
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, ConvertSourceToHtml.Conversion.ICopierSettings, global::System.Xml.Serialization.IXmlSerializable
	{
		
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool NumberLines
		{
			get
			{
				return ((bool)(this["NumberLines"]));
			}
			set
			{
				this["NumberLines"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool WrapWords
		{
			get
			{
				return ((bool)(this["WrapWords"]));
			}
			set
			{
				this["WrapWords"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool EmbedStyles
		{
			get
			{
				return ((bool)(this["EmbedStyles"]));
			}
			set
			{
				this["EmbedStyles"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool StripLineBreaks
		{
			get
			{
				return ((bool)(this["StripLineBreaks"]));
			}
			set
			{
				this["StripLineBreaks"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool RemoveIndentation
		{
			get
			{
				return ((bool)(this["RemoveIndentation"]));
			}
			set
			{
				this["RemoveIndentation"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("4")]
		public int TabSize
		{
			get
			{
				return ((int)(this["TabSize"]));
			}
			set
			{
				this["TabSize"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Courier New")]
		public string FontList
		{
			get
			{
				return ((string)(this["FontList"]));
			}
			set
			{
				this["FontList"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("10")]
		public int FontSize
		{
			get
			{
				return ((int)(this["FontSize"]));
			}
			set
			{
				this["FontSize"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("padding: 8")]
		public string FileStyle
		{
			get
			{
				return ((string)(this["FileStyle"]));
			}
			set
			{
				this["FileStyle"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string LineStyle
		{
			get
			{
				return ((string)(this["LineStyle"]));
			}
			set
			{
				this["LineStyle"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string BlockStyle
		{
			get
			{
				return ((string)(this["BlockStyle"]));
			}
			set
			{
				this["BlockStyle"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool AlternateBackgroundColors
		{
			get
			{
				return ((bool)(this["AlternateBackgroundColors"]));
			}
			set
			{
				this["AlternateBackgroundColors"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("-0.07")]
		public double AlternateBackgroundColorAdjustment
		{
			get
			{
				return ((double)(this["AlternateBackgroundColorAdjustment"]));
			}
			set
			{
				this["AlternateBackgroundColorAdjustment"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool SaveScenarios
		{
			get
			{
				return ((bool)(this["SaveScenarios"]));
			}
			set
			{
				this["SaveScenarios"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool RestartVirtualMachineAdditions
		{
			get
			{
				return ((bool)(this["RestartVirtualMachineAdditions"]));
			}
			set
			{
				this["RestartVirtualMachineAdditions"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string LineNumberStyle
		{
			get
			{
				return ((string)(this["LineNumberStyle"]));
			}
			set
			{
				this["LineNumberStyle"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int NumberLinesFrom
		{
			get
			{
				return ((int)(this["NumberLinesFrom"]));
			}
			set
			{
				this["NumberLinesFrom"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("255")]
		public byte BackgroundColorR
		{
			get
			{
				return ((byte)(this["BackgroundColorR"]));
			}
			set
			{
				this["BackgroundColorR"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("255")]
		public byte BackgroundColorG
		{
			get
			{
				return ((byte)(this["BackgroundColorG"]));
			}
			set
			{
				this["BackgroundColorG"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("255")]
		public byte BackgroundColorB
		{
			get
			{
				return ((byte)(this["BackgroundColorB"]));
			}
			set
			{
				this["BackgroundColorB"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public byte LineNumberColorR
		{
			get
			{
				return ((byte)(this["LineNumberColorR"]));
			}
			set
			{
				this["LineNumberColorR"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("128")]
		public byte LineNumberColorG
		{
			get
			{
				return ((byte)(this["LineNumberColorG"]));
			}
			set
			{
				this["LineNumberColorG"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("128")]
		public byte LineNumberColorB
		{
			get
			{
				return ((byte)(this["LineNumberColorB"]));
			}
			set
			{
				this["LineNumberColorB"] = value;
			}
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			while (reader.Read())
			{
				if (reader.NodeType != System.Xml.XmlNodeType.Element) break;
				System.Configuration.SettingsProperty prop = this.Properties[reader.Name];
				this.PropertyValues.Add(new System.Configuration.SettingsPropertyValue(prop) { PropertyValue = System.Convert.ChangeType(reader.ReadString(), prop.PropertyType) });
			}
			reader.Read();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			foreach (System.Configuration.SettingsProperty p in this.Properties)
			{
				System.Configuration.SettingsPropertyValue value = this.PropertyValues[p.Name];
				writer.WriteStartElement(p.Name);
				writer.WriteString((string)System.Convert.ChangeType(value.PropertyValue, typeof(string)));
				writer.WriteEndElement();
			}
		}
	}
}
