using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Xml.Schema;
using SOLRALOR.Messages.Properties;
using System.ComponentModel;
using System.Threading;

namespace SOLRALOR.Messages
{
	/// <summary>
	/// Stores one or more messages and supports serializing them. The messages can have a default language and fall back
	/// languages if a requested message doesn't exist in the requested language.
	/// </summary>
	[ToolboxItem(false), DesignerCategory("code"), Serializable]
	public class MessageContainer : Component
	{
		[Serializable]
		public class Message : Dictionary<Language_ISO639_1, string>
		{
			private string name;

			/// <summary>
			/// The metadata comment of the message.
			/// </summary>
			public string Comment
			{
				get;
				set;
			}

			/// <summary>
			/// The unique name of the message.
			/// </summary>
			public string Name
			{
				get
				{
					return name;
				}
			}

			public Message(string name) :
				base()
			{
				this.name = name;
			}

			public Message(string name, IDictionary<Language_ISO639_1, string> dictionary) :
				base(dictionary)
			{
				this.name = name;
			}

		}

		/// <summary>
		/// Never null. The setter turns null into an empty array so the fallback loop needs no
		/// check.
		/// </summary>
		private Language_ISO639_1[] fallbackLanguages = new Language_ISO639_1[0];
		private Dictionary<string, Message> nameToMessage = new Dictionary<string, Message>();

		private Language_ISO639_1 lastCachedLang;
		private string lastCachedLangName;

		/// <summary>
		/// Returns the text of a message using the name and default language. It will use the fallback languages
		/// and throws an exception if the message can not be found or there was an error.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string this[string name]
		{
			get
			{
				return GetText(name, Language_ISO639_1.None, true, true);
			}
		}

		/// <summary>
		/// The default language to look up. If set to None the current thread's language is used.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		Description("The default language to look up. If set to None the current thread's language is used."), Browsable(true)]
		public Language_ISO639_1 DefaultLanguage
		{
			get;
			set;
		}

		/// <summary>
		/// An array of fallback languages to look up if the DefaultLaguage can't be found
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Description("An array of fallback languages to look up if the DefaultLaguage can't be found"), Browsable(true)]
		public Language_ISO639_1[] FallbackLanguages
		{
			get
			{
				return fallbackLanguages;
			}
			set
			{
				if (value == null)
				{
					fallbackLanguages = new Language_ISO639_1[0];
				}
				else
				{
					fallbackLanguages = value;
				}
			}
		}

		/// <summary>
		/// Specifies to either prefer the current thread's language or its user interface language if DefaultLanguage is None.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		Description("Specifies to either prefer the current thread's language or its user interface language if DefaultLanguage is None."), Browsable(true)]
		public bool PreferUICulture
		{
			get;
			set;
		}

		/// <summary>
		/// Creates a new message container instance.
		/// </summary>
		public MessageContainer() :
			this(Language_ISO639_1.None)
		{
		}

		/// <summary>
		/// Initializes a new message container instance with the specified value.
		/// </summary>
		/// <param name="defaultLanguage"></param>
		public MessageContainer(Language_ISO639_1 defaultLanguage)
		{
			DefaultLanguage = defaultLanguage;
			PreferUICulture = true;
		}

		/// <summary>
		/// Adds a message to the container instance.
		/// </summary>
		/// <param name="message"></param>
		public void AddMessage(Message message)
		{
			// Dictionary.Add throws on a duplicate name. Remove the old message first, or use the
			// merge path, to replace one.
			nameToMessage.Add(message.Name, message);
		}

		/// <summary>
		/// Removes all messages.
		/// </summary>
		public void Clear()
		{
			nameToMessage.Clear();
		}

		/// <summary>
		/// Returns a message object by name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public Message GetMessage(string name)
		{
			Message message;

			if (nameToMessage.TryGetValue(name, out message))
			{
				return message;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns an XML schema reader to access the XML schema that is associated with the message texts.
		/// </summary>
		/// <returns></returns>
		public XmlReader GetSchema()
		{
			return XmlReader.Create(new MemoryStream(Resources.solralor_msgtexts));
		}

		/// <summary>
		/// Returns the text of a message using the name and a specifc language. May optionally allow using the
		/// fallback languages of the container. If exceptionOnError is true it may throw an ArgumentException if
		/// message is not found or an ApplicationException if the fallback languages didn't yield any results
		/// either. 
		/// </summary>
		/// <param name="name"></param>
		/// <param name="language"></param>
		/// <param name="allowFallback"></param>
		/// <param name="exceptionOnError"></param>
		/// <returns></returns>
		public string GetText(string name, Language_ISO639_1 language, bool allowFallback, bool exceptionOnError)
		{
			Message message = GetMessage(name);

			if (message != null)
			{
				string text;

				// Resolution order is the explicit argument, then DefaultLanguage, then the
				// thread's culture. The assignment inside the condition means a non-None
				// DefaultLanguage skips the culture lookup.
				if ((language == Language_ISO639_1.None) && ((language = DefaultLanguage) == Language_ISO639_1.None))
				{
					// caching the thread uiculture language code to language enum parse to speed up message retrieval.
					// Note that lastCachedLang and lastCachedLangName are values that are not persisted.
					string code = PreferUICulture ? Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName : Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

					// The lock only keeps the name/language pair consistent with each other. Two
					// threads with different cultures can overwrite the cache in turn, which costs
					// a rebuild of the dictionary but never a wrong result.
					lock (this)
					{
						if (code == lastCachedLangName)
						{
							language = lastCachedLang;
						}
					}

					// Still None here means the cache missed. If the culture code has no matching
					// enum entry, language stays None and the lookup below finds a text only if
					// one was stored under None.
					if (language == Language_ISO639_1.None)
					{
						// This rebuilds the whole code table by reflection on every cache miss, so
						// a thread that switches culture often pays that cost each time.
						Dictionary<string, Language_ISO639_1> codeToLanguage = GetCodeToLanguageDictionay();

						if (codeToLanguage.ContainsKey(code))
						{
							language = codeToLanguage[code];

							lock (this)
							{
								lastCachedLang = language;
								lastCachedLangName = code;
							}
						}
					}
				}

				if (message.TryGetValue(language, out text))
				{
					return text;
				}

				if (allowFallback)
				{
					foreach (Language_ISO639_1 fallback in FallbackLanguages)
					{
						if (message.TryGetValue(fallback, out text))
						{
							return text;
						}

						// If the fallback language is None then just return the first in the dictionary
						if (fallback == Language_ISO639_1.None)
						{
							foreach (string element in message.Values)
							{
								return element;
							}
						}
					}
				}

				// An empty FallbackLanguages array, or allowFallback false, reaches this point as
				// soon as the primary language misses.
				if (exceptionOnError)
				{
					throw new ApplicationException("Unable to find one of the specified languages");
				}
			}
			else if (exceptionOnError)
			{
				throw new ArgumentException("The specified name is unknown", "name");
			}

			return null;
		}

		/// <summary>
		/// Maps each enum field's first attribute name to its value, plus "none" to None. Aliases
		/// past the first name, such as "nn" and "no" on Norwegian, are not added. So a culture
		/// reporting "nn" resolves to nothing, and XML using "no" throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<string, Language_ISO639_1> GetCodeToLanguageDictionay()
		{
			Dictionary<string, Language_ISO639_1> dictionary = new Dictionary<string, Language_ISO639_1>();

			dictionary.Add("none", Language_ISO639_1.None);

			FieldInfo[] fields = typeof(Language_ISO639_1).GetFields(BindingFlags.Static | BindingFlags.Public);

			foreach (FieldInfo field in fields)
			{
				object[] attributes = field.GetCustomAttributes(typeof(LanguageName_ISO639_1Attribute), false);

				if (attributes.Length > 0)
				{
					LanguageName_ISO639_1Attribute attribute = (LanguageName_ISO639_1Attribute)attributes[0];

					// Dictionary.Add throws if two fields share the same first name, so every
					// first name must be unique across the enum.
					dictionary.Add(attribute.Name, (Language_ISO639_1)Enum.Parse(typeof(Language_ISO639_1), field.Name));
				}
			}

			return dictionary;
		}

		/// <summary>
		/// Loads and merges messages from a file name.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="mergeTextsOnly"></param>
		public void MergeFromXML(string fileName, bool mergeTextsOnly)
		{
			using (XmlTextReader reader = new XmlTextReader(fileName))
			{
				// DTDs are ignored and external resolution is disabled, so the file cannot pull in
				// outside entities before schema validation.
				reader.DtdProcessing = DtdProcessing.Ignore;
				reader.XmlResolver = null;

				MergeFromXML(reader, mergeTextsOnly);
			}
		}

		/// <summary>
		/// Loads and merges messages from an XmlReader.
		/// </summary>
		/// <param name="messageData"></param>
		/// <param name="mergeTextsOnly"></param>
		public void MergeFromXML(XmlReader messageData, bool mergeTextsOnly)
		{
			using (XmlReader schemaReader = GetSchema())
			{
				XmlReaderSettings settings = new XmlReaderSettings();

				// A null target namespace takes it from the schema itself. Documents in any other
				// namespace fail validation or the root checks below.
				settings.Schemas.Add(null, schemaReader);
				settings.ValidationType = ValidationType.Schema;
				settings.IgnoreWhitespace = true;
				// CloseInput makes the validating reader close the caller's messageData when it is
				// disposed.
				settings.CloseInput = true;

				XmlDocument document = new XmlDocument();

				using (XmlReader reader = XmlReader.Create(messageData, settings))
				{
					// Positioning on content first skips any XML declaration, so FirstChild of the
					// loaded document is the root element.
					reader.MoveToContent();

					document.Load(reader);
				}

				XmlNamespaceManager nsManager = new XmlNamespaceManager(document.NameTable);

				nsManager.AddNamespace("msg", "http://schemas.lorsarix.com/solralor_msgtext");

				XmlNode root = document.FirstChild;

				if (root.LocalName != "Messages")
				{
					throw new ApplicationException("Root element 'Messages' not found");
				}

				if (root.NamespaceURI != nsManager.LookupNamespace("msg"))
				{
					throw new ApplicationException("Root element has an unexpected namespace URI");
				}

				Dictionary<string, Language_ISO639_1> codeToLanguage = GetCodeToLanguageDictionay();

				XmlAttribute attribute = root.Attributes["DefaultLanguage"];

				// mergeTextsOnly keeps the container's own default and fallback languages.
				if (attribute != null && !mergeTextsOnly)
				{
					// The indexer throws KeyNotFoundException for a code that is not the first
					// name of an enum entry or "none".
					DefaultLanguage = codeToLanguage[attribute.Value];
				}

				XmlNodeList nodes = root.SelectNodes("./msg:FallbackLanguage", nsManager);

				// Fallbacks are replaced only when the file lists at least one. Otherwise the
				// existing array is kept, and list order becomes lookup priority.
				if (nodes.Count > 0 && !mergeTextsOnly)
				{
					Language_ISO639_1[] languages = new Language_ISO639_1[nodes.Count];

					for (int index = 0; index < nodes.Count; index++)
					{
						languages[index] = codeToLanguage[nodes[index].Attributes["Language"].Value];
					}

					FallbackLanguages = languages;
				}

				foreach (XmlNode messageNode in root.SelectNodes("./msg:Message", nsManager))
				{
					string name = messageNode.Attributes["Name"].Value;
					// Merging is additive. An existing message keeps its other languages and only
					// the texts named here are overwritten, while texts absent from the file
					// survive.
					Message message = GetMessage(name);

					if (message == null)
					{
						message = new Message(name);

						AddMessage(message);
					}

					attribute = messageNode.Attributes["Comment"];

					// A missing Comment attribute leaves any earlier comment unchanged rather than
					// clearing it.
					if (attribute != null)
					{
						message.Comment = attribute.Value;
					}

					foreach (XmlNode textNode in messageNode.SelectNodes("./msg:Text", nsManager))
					{
						Language_ISO639_1 language = codeToLanguage[textNode.Attributes["Language"].Value];

						message[language] = textNode.Attributes["Text"].Value;
					}
				}
			}
		}

		/// <summary>
		/// Removes a message from the current message file.
		/// 
		/// Return false if message not found.
		/// </summary>
		/// <param name="name"></param>
		public bool RemoveMessage(string name)
		{
			return nameToMessage.Remove(name);
		}

	}
}
