using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRALOR.Messages
{
	/// <summary>
	/// Only the first name is used by the container's code table; later names are aliases kept in
	/// Names.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class LanguageName_ISO639_1Attribute : Attribute
	{
		private IEnumerable<string> names;

		/// <summary>
		/// Safe to call First because the constructor rejects an empty list.
		/// </summary>
		public string Name { get { return names.First(); } }

		public IEnumerable<string> Names { get { return names; } }

		public LanguageName_ISO639_1Attribute(params string[] names)
		{
			// A params call with no arguments yields an empty array, and that is rejected here.
			// Passing null explicitly would instead throw NullReferenceException on Length.
			if (names.Length < 1)
			{
				throw new ArgumentException("Must specify at least one name");
			}
			this.names = names;
		}
	}

	/// <summary>
	/// Field names must stay in step with the attributes, because the code table parses field names
	/// back into values. Renaming a field is fine, but each first code must stay unique.
	/// </summary>
	public enum Language_ISO639_1
	{
		/// <summary>
		/// None carries no attribute and is mapped to "none" by hand. It also means "unset" for
		/// DefaultLanguage and acts as the wildcard in fallback lists.
		/// </summary>
		None,
		[LanguageName_ISO639_1("af")] Afrikaans,
		[LanguageName_ISO639_1("sq")] Albanian,
		[LanguageName_ISO639_1("ar")] Arabic,
		[LanguageName_ISO639_1("eu")] Basque,
		[LanguageName_ISO639_1("bg")] Bulgarian,
		[LanguageName_ISO639_1("be")] Belarusian,
		[LanguageName_ISO639_1("ca")] Catalan,
		[LanguageName_ISO639_1("zh")] Chinese,
		[LanguageName_ISO639_1("hr")] Croatian,
		[LanguageName_ISO639_1("cs")] Czech,
		[LanguageName_ISO639_1("da")] Danish,
		[LanguageName_ISO639_1("nl")] Dutch,
		[LanguageName_ISO639_1("en")] English,
		[LanguageName_ISO639_1("et")] Estonian,
		[LanguageName_ISO639_1("fo")] Faeroese,
		[LanguageName_ISO639_1("fa")] Farsi,
		[LanguageName_ISO639_1("fi")] Finnish,
		[LanguageName_ISO639_1("fr")] French,
		[LanguageName_ISO639_1("gd")] Gaelic,
		[LanguageName_ISO639_1("de")] German,
		[LanguageName_ISO639_1("el")] Greek,
		[LanguageName_ISO639_1("he")] Hebrew,
		[LanguageName_ISO639_1("hi")] Hindi,
		[LanguageName_ISO639_1("hu")] Hungarian,
		[LanguageName_ISO639_1("is")] Icelandic,
		[LanguageName_ISO639_1("id")] Indonesian,
		[LanguageName_ISO639_1("it")] Italian,
		[LanguageName_ISO639_1("ja")] Japanese,
		[LanguageName_ISO639_1("ko")] Korean,
		[LanguageName_ISO639_1("lv")] Latvian,
		[LanguageName_ISO639_1("lt")] Lithuanian,
		[LanguageName_ISO639_1("mk")] Macedonian,
		[LanguageName_ISO639_1("ms")] Malaysian,
		[LanguageName_ISO639_1("mt")] Maltese,
		/// <summary>
		/// Only "nb" is registered in the code table. "nn" and "no" exist only in Names.
		/// </summary>
		[LanguageName_ISO639_1("nb", "nn", "no")] Norwegian,
		[LanguageName_ISO639_1("pl")] Polish,
		[LanguageName_ISO639_1("pt")] Portuguese,
		[LanguageName_ISO639_1("rm")] RhaetoRomanic,
		[LanguageName_ISO639_1("ro")] Romanian,
		[LanguageName_ISO639_1("ru")] Russian,
		[LanguageName_ISO639_1("sz")] Sami,
		[LanguageName_ISO639_1("sr")] Serbian,
		[LanguageName_ISO639_1("sk")] Slovak,
		[LanguageName_ISO639_1("sl")] Slovenian,
		[LanguageName_ISO639_1("sb")] Sorbian,
		[LanguageName_ISO639_1("es")] Spanish,
		[LanguageName_ISO639_1("sx")] Sutu,
		[LanguageName_ISO639_1("sv")] Swedish,
		[LanguageName_ISO639_1("th")] Thai,
		[LanguageName_ISO639_1("ts")] Tsonga,
		[LanguageName_ISO639_1("tn")] Tswana,
		[LanguageName_ISO639_1("tr")] Turkish,
		[LanguageName_ISO639_1("uk")] Ukrainian,
		[LanguageName_ISO639_1("ur")] Urdu,
		[LanguageName_ISO639_1("ve")] Venda,
		[LanguageName_ISO639_1("vi")] Vietnamese,
		[LanguageName_ISO639_1("xh")] Xhosa,
		[LanguageName_ISO639_1("zu")] Zulu,
		[LanguageName_ISO639_1("ji")] Yiddish
	}
}
